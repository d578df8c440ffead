using UnityEngine;

public class EnableInputCommand : ICommandExecute, ICommandSequenceExecute {

	public void ReleaseResources () {
		CommandManager.ReleaseCommand (this);
	}

	public void Execute () {
		GPLogic.Me.IsTapAllow = true;
		// Fired instantly it is not queued, and a release would restart the head of the queue.
		if (CommandManager.currentActive.Contains (this)) {
			ReleaseResources ();
		}
	}

}
