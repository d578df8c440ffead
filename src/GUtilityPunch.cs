using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IxlaVel.Gaming.Engine;

public partial class GUtility {

	public IEnumerator PunchInObjects(List<GameObject> pumpObjs) {
		
		yield return StartCoroutine(PunchInObjects(pumpObjs, false));
		
	}
	
	/// <summary>
	/// The twin of PunchOutObjects: each object grows from nothing to pumpTo, one after another.
	/// </summary>
	public IEnumerator PunchInObjects(List<GameObject> pumpObjs, float pumpTo, float time, float wait, bool isRandomWait, float rndMin, float rndMax) {
		
		foreach (GameObject go in pumpObjs) {
			
			if(go == null) continue;

			iTween.Stop(go, "scaleto");
			
			go.transform.localScale = new Vector3(0, 0, 1);
			
			iTween.ScaleTo(go, iTween.Hash("x", pumpTo, "y", pumpTo, "time", time,

			                               "islocal", true, "ignoretimescale", true, "easetype", iTween.EaseType.easeOutElastic));
			
			// A random wait takes the place of the fixed one.
			if(isRandomWait)

				yield return StartCoroutine(GameEngine.Wait(UnityEngine.Random.Range(rndMin, rndMax)));

			else if(wait > 0)

				yield return StartCoroutine(GameEngine.Wait(wait));
			
		}
		
	}

}
