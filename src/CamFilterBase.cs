/*
 * Abstract MonoBehaviour base whose subclasses must implement start, stop, force-stop and internal
 * reset methods.
 */
using UnityEngine;

public abstract class CamFilterBase : MonoBehaviour {
	

	#region Abstraction
	public abstract void StartFilter();
	
	public abstract void ForceStopFliter();
	
	public abstract void StopFliter();
	
	internal abstract void ResetValues();
	
	#endregion
	

}
