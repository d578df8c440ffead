using UnityEngine;

public class DisableInputCommand : ICommandExecute, ICommandSequenceExecute {

	public void ReleaseResources () {
		CommandManager.ReleaseCommand (this);
	}

	public void Execute () {
		GPLogic.Me.IsTapAllow = false;
		// Fired instantly it is not queued, and a release would restart the head of the queue.
		if (CommandManager.currentActive.Contains (this)) {
			ReleaseResources ();
		}
	}

}
