// Stand-in for the analytics plug-in: events are printed, not sent.
using UnityEngine;

public class GoogleTracking : Singleton<GoogleTracking> {

	void Awake () {
		GoogleTracking.Me = this;
	}

	public void SendGoogleEvent (string category, string action, string label) {
		Debug.Log ("[Tracking] " + category + " / " + action + " / " + label);
	}

}
