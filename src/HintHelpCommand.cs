using System.Collections.Generic;
using UnityEngine;

public class HintHelpCommand : ICommandExecute, ICommandSequenceExecute {

	public void ReleaseResources () {
		CommandManager.ReleaseCommand (this);
	}

	public void Execute () {
		// The hint is shown once per player, and never during the tutorial.
		if (GUtility.Me.PProgress.IsHintHelp && !GUtility.Me.PProgress.IsGPTutorial
			&& !GPLogic.Me.isTutorialStarted && !GPLogic.Me.IsHintHelpOn) {
			List<List<Node>> clusters = GPLogic.Me.GetMatchingNodeForSuggestion ();
			if (clusters != null && clusters.Count > 0) {
				GPLogic.Me.ShowHintHelp (clusters [0] [0]);
			}
		}
		ReleaseResources ();
	}

}
