using UnityEngine;

public class EnableInputCommand : ICommandExecute, ICommandSequenceExecute {

	public void ReleaseResources () {
		CommandManager.ReleaseCommand (this);
	}

	public void Execute () {
		GPLogic.Me.IsTapAllow = true;
		// Fired instantly it is not queued, and the release does nothing.
		ReleaseResources ();
	}

}
