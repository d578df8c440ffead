/*
 * Wraps an action as a command: running it calls the action, then hands the command back to
 * CommandManager.
 */
using System;
using UnityEngine;

public class CallFunctionCommand : ICommandExecute, ICommandSequenceExecute {

	Action function;

	public CallFunctionCommand (Action function) {
		this.function = function;
	}

	public void ReleaseResources () {
		CommandManager.ReleaseCommand (this);
	}

	public void Execute () {
		function ();
		ReleaseResources ();
	}

}
