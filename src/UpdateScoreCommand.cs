/*
 * Adds the node's score through GPLogic, then releases itself so the queue moves on.
 */
using UnityEngine;

public class UpdateScoreCommand : ICommandExecute, ICommandSequenceExecute {

	public Node node;

	public void Execute () {
		GPLogic.Me.AddInScore (node.score);
		ReleaseResources ();
	}

	public void ReleaseResources () {
		CommandManager.ReleaseCommand (this);
	}

}
