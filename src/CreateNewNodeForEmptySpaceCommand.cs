using UnityEngine;

public class CreateNewNodeForEmptySpaceCommand : ICommandExecute, ICommandSequenceExecute {

	public void ReleaseResources () {
		CommandManager.ReleaseCommand (this);
	}

	public void Execute () {
		Grid grid = GPLogic.Me.grid;
		// New nodes start one board height up, above the top of their column, and fall in with
		// the next command.
		float boardHeight = grid.maxColumn * (GUtility.Me.EMode.NodeScale.y + GUtility.Me.EMode.SpaceB2Node.y);

		for (int x = 0; x < grid.maxRow; x++) {
			for (int y = 0; y < grid.maxColumn; y++) {
				IEmptyCell cell = grid [x, y];
				if (cell.node != null) continue;

				Node node = GPLogic.Me.CreateNewNode ();
				GPLogic.Me.UpdateNodeData (node, cell.index);
				node.score = GPLogic.Me.GetNextNumber ();
				node.transform.position = (Vector3)cell.position + new Vector3 (0, boardHeight, 0);
			}
		}

		ReleaseResources ();
	}

}
