/*
 * Spawns pooled prefab 5 at each listed cell's position, then releases itself at once so the queue
 * moves on.
 */
using System.Collections.Generic;
using UnityEngine;

public class RemoveNodesParticlesCommand : ICommandExecute, ICommandSequenceExecute {

	public List<IEmptyCell> cells;


	public void ReleaseResources () {
		CommandManager.ReleaseCommand (this);
	}

	public void Execute () {

		GameObject prefab = ObjectPoolManager.GetPrefab (5);

		foreach (IEmptyCell cell in cells) {
			ObjectPoolManager.Spawn (prefab, cell.position);
		}
		ReleaseResources ();

	}

}
