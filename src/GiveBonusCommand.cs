using UnityEngine;

public class GiveBonusCommand : ICommandExecute, ICommandSequenceExecute {

	public Node node;

	public void ReleaseResources () {
		CommandManager.ReleaseCommand (this);
	}

	public void Execute () {
		int bonus = GPLogic.Me.GetNodeVisualInfo (node.score).bonas;
		GUtility.Me.AddInCoin (bonus);
		GUtility.Me.PMode.CoinAwarded += bonus;
		OneShotSFXManager.Me.Play (GPLogic.Me.BonusScoreClip, false);
		// The node's cell is among the empty cells that the upper nodes fall into.
		GPLogic.Me.RemoveNode (node);
		ReleaseResources ();
	}

}
