/*
 * Holds the command queue for timeToWait seconds by scheduling its own release through
 * CoroutineManager's delayed call.
 */
using UnityEngine;


public class WaitCommand : ICommandExecute, ICommandSequenceExecute {

	public float timeToWait;

	public void ReleaseResources () {
		CommandManager.ReleaseCommand (this);
	}

	public void Execute () {
		CoroutineHelper.API.CoroutineManager.InvokeAction (ReleaseResources, timeToWait);
	}

}
