/*
 * Queues sequence commands and runs them one at a time in firing order, while instant commands run
 * at once outside the queue. FireCommand appends a command and tries to start the head, and the
 * head's ReleaseCommand frees the queue and starts the next one.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommandManager : MonoBehaviour {

	public static CommandManager instance;

	static bool isBusy {
		get;
		set;
	}

	public static List<ICommandSequenceExecute> currentActive;

	void Awake () {
		instance = this;
		currentActive = new List<ICommandSequenceExecute> ();
	}


	public static void FireInstantCommand (ICommandExecute cmd) {
		cmd.Execute ();
	}

	public static void FireCommand (ICommandSequenceExecute cmd) {
		currentActive.Add (cmd);
		CheckAndFire ();
	}

	public static void ReleaseCommand (ICommandSequenceExecute cmd) {
		// Only the running head frees the queue; a waiting or unlisted command is just dropped.
		bool isHead = currentActive.IndexOf (cmd) == 0;
		if (currentActive.Contains (cmd)) {
			currentActive.Remove (cmd);
		}
		if (!isHead) return;
		isBusy = false;
		CheckAndFire ();
	}

	static void CheckAndFire () {
		if (currentActive.Count > 0 && !isBusy) {
			// Set before Execute, so a head that releases itself inside Execute can clear it and
			// start the next command.
			isBusy = true;
			currentActive [0].Execute ();
		}
	}
}
