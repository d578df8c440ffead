/*
 * Pumps each node, then resets their scale after highlightDuration.
 */
using System.Collections.Generic;
using UnityEngine;

public class HighlightNodeCommand : ICommandExecute {

	public List<Node> nodes;
	public float highlightDuration;

	public void Execute () {
		foreach (Node n in nodes) {
			n.Pump ();
		}
		// The list is read again when this call fires, so it must stay unchanged until then.
		CoroutineHelper.API.CoroutineManager.InvokeAction (ResetNodes, highlightDuration);
	}

	void ResetNodes () {
		foreach (Node n in nodes) {
			// A node destroyed meanwhile is skipped.
			if (n != null) n.ResetScale ();
		}
	}

}
