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
		if (currentActive.Contains (cmd)) {
			currentActive.Remove (cmd);
		}
		// Cleared even when cmd was not in the list, so any release lets the head start.
		isBusy = false;
		CheckAndFire ();
	}

	static void CheckAndFire () {
		if (currentActive.Count > 0 && !isBusy) {
			isBusy = true;
			// Only the head runs; it stays listed until it releases itself.
			currentActive [0].Execute ();
		}
	}
}
