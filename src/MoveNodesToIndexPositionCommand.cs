/*
 * Slides each non-null node linearly onto its cell's position over moveTime seconds; Settle, run
 * after the same delay, snaps each node there and releases the command.
 */
using UnityEngine;

public class MoveNodesToIndexPositionCommand : ICommandExecute, ICommandSequenceExecute {

	const float moveTime = 0.3f;

	public void ReleaseResources () {
		CommandManager.ReleaseCommand (this);
	}

	public void Execute () {
		foreach (Node n in GPLogic.Me.nodes) {
			if (n == null) continue;
			iTween.MoveTo (n.gameObject, iTween.Hash ("x", n.cell.position.x, "y", n.cell.position.y, "time", moveTime, "easetype", iTween.EaseType.linear));
		}
		// Release is deferred, so the queue waits for the move.
		CoroutineHelper.API.CoroutineManager.InvokeAction (Settle, moveTime);
	}

	void Settle () {
		foreach (Node n in GPLogic.Me.nodes) {
			if (n == null) continue;
			// Any unfinished moveto is stopped first, so it cannot shift the node after the snap.
			iTween.Stop (n.gameObject, "moveto");
			n.transform.position = n.cell.position;
		}
		ReleaseResources ();
	}

}
