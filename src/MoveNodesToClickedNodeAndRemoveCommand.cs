/*
 * Slides the neighbour nodes onto the clicked node over mergeSpeed seconds, then removes them. It
 * sets the clicked node's score from its old score and the neighbour count, plays the join sound
 * and releases itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class MoveNodesToClickedNodeAndRemoveCommand : ICommandExecute, ICommandSequenceExecute {

	public List<Node> neighbours;
	public Node mainNode;
	public float mergeSpeed;

	public void ReleaseResources () {
		CommandManager.ReleaseCommand (this);
	}

	public void Execute () {
		Vector3 target = mainNode.transform.position;
		foreach (Node n in neighbours) {
			iTween.MoveTo (n.gameObject, iTween.Hash ("x", target.x, "y", target.y, "time", mergeSpeed, "easetype", iTween.EaseType.linear));
		}
		// The merge is timed to the tween length, so it runs as the moves end.
		CoroutineHelper.API.CoroutineManager.InvokeAction (Merge, mergeSpeed);
	}

	void Merge () {
		foreach (Node n in neighbours) {
			// The move is over; it must not carry on when the pool hands the node out again.
			iTween.Stop (n.gameObject, "moveto");
			GPLogic.Me.RemoveNode (n);
		}
		mainNode.score = GPLogic.Me.ScoreCalculator (mainNode.score, neighbours.Count);
		OneShotSFXManager.Me.Play (GPLogic.Me.NodeJoinClip, false);
		ReleaseResources ();
	}

}
