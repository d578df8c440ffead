using System.Collections.Generic;
using UnityEngine;

public class MoveUpperNodeToEmptySpace : ICommandExecute, ICommandSequenceExecute {

	public List<IEmptyCell> emptySpaceNode;

	const float moveTime = 0.2f;

	List<Node> movedNodes;

	public void ReleaseResources () {
		CommandManager.ReleaseCommand (this);
	}

	public void Execute () {
		List<int> columns = new List<int> ();
		foreach (IEmptyCell cell in emptySpaceNode) {
			if (!columns.Contains (cell.index.x)) columns.Add (cell.index.x);
		}

		// In each column the lowest empty cell (y 0 is the bottom) takes the first node above it,
		// until no node is left above an empty cell.
		movedNodes = new List<Node> ();
		foreach (int x in columns) {
			while (true) {
				IEmptyCell empty = GPLogic.Me.EmptyCellAtBottomInPerticularColumn (new GridIndex (x, 0));
				if (empty == null) break;

				Node top = GPLogic.Me.NodeAtTopInPerticularColumn (empty.index);
				if (top == null) break;

				GPLogic.Me.UpdateNodeData (top, empty.index);
				if (!movedNodes.Contains (top)) movedNodes.Add (top);
			}
		}

		if (movedNodes.Count == 0) {
			ReleaseResources ();
			return;
		}

		foreach (Node n in movedNodes) {
			iTween.MoveTo (n.gameObject, iTween.Hash ("x", n.cell.position.x, "y", n.cell.position.y, "time", moveTime, "easetype", iTween.EaseType.linear));
		}
		// Release is deferred, so the queue waits for the fall.
		CoroutineHelper.API.CoroutineManager.InvokeAction (Settle, moveTime);
	}

	void Settle () {
		foreach (Node n in movedNodes) {
			iTween.Stop (n.gameObject, "moveto");
			n.transform.position = n.cell.position;
		}
		ReleaseResources ();
	}

}
