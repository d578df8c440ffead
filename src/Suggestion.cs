/*
 * Gives an idle hint. Each frame during normal play, once the time since lastClickNodeTime passes
 * suggestionTime (4 s by default), it picks one random group from GPLogic's suggestion list and
 * pulses the alpha of those nodes. Setting isSuggestionActive to false restores their alpha.
 * Callers re-arm the hint by updating lastClickNodeTime and clearing the flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class Suggestion : Singleton<Suggestion>
{
	private bool _isSuggestionActive;
	/// <summary>
	/// Setting this to true shows nothing by itself; only Update calls HighLightNodes.
	/// </summary>
	public bool isSuggestionActive {
		set {
			_isSuggestionActive = value;
			if(!value)
				StopHilight();
		}
		get{
			return _isSuggestionActive;
		}
	}
	[System.NonSerialized]
	public float suggestionTime = 4;
	[System.NonSerialized]
	public float lastClickNodeTime;
	[System.NonSerialized]
	public bool isGiveSuggestion;

	void Awake(){
		Me = this;
	}

	void Update(){
		if(!GUtility.Me.GameStatus.Equals(GamePlayState.Gameplay)
		   ||!isGiveSuggestion
		   || GUtility.Me.PProgress.IsGPTutorial
		   || GPLogic.Me.IsSwapPowerOn
		   ||!GPLogic.Me.IsTapAllow)
			return;

		// Example: last click at 10 s, now 14.5 s, idle 4.5 > 4, so it highlights once. The active
		// flag then blocks repeats until someone clears it.
		if(GetIdleTime() > suggestionTime && !isSuggestionActive){
			isSuggestionActive = true;
			HighLightNodes();
		}
	}

	public float GetIdleTime(){
		return Time.time - lastClickNodeTime;
	}

	private List<Node> highlighList;
	private List<List<Node>> posMatchForSuggestion = new List<List<Node>>();
	void HighLightNodes(){
		if(!GUtility.Me.GameStatus.Equals(GamePlayState.Gameplay)
		   ||!isGiveSuggestion
		   || GUtility.Me.PProgress.IsGPTutorial
		   ||!GPLogic.Me.IsTapAllow){
			isSuggestionActive = false;
			return;
		}
		MyDebug.Log("Getting Suggston List");
		
		posMatchForSuggestion = GPLogic.Me.GetMatchingNodeForSuggestion ();
		// With no group found, the flag stays true, so no retry happens until it is cleared.
		if(posMatchForSuggestion.Count<=0)
				return;
		// The integer Random.Range excludes its upper bound, so the index runs from 0 to Count -
		// 1.
		int index = Random.Range(0,posMatchForSuggestion.Count);
		highlighList = posMatchForSuggestion[index];
		if(highlighList != null)
			foreach (Node item in highlighList) {
			if(item == null||!GPLogic.Me.IsTapAllow)
				continue;
				iTween.Stop(item.gameObject,"color");
				// Pulses alpha between its current value and 0.5 on the node itself, not on its
				// children.
				iTween.ColorTo(item.gameObject,iTween.Hash("a",.5,
			                                           "time",.1f,
			                                           "includechildren",false,
			                                           "easeType",iTween.EaseType.easeOutBack,
			                                           "looptype",iTween.LoopType.pingPong));
			}

	}
	/// <summary>
	/// highlighList is kept after this, so a repeat call affects the same nodes again.
	/// </summary>
	void StopHilight(){
		if(highlighList != null)
			foreach (Node item in highlighList) {
			if(item == null)
				continue;
				iTween.Stop(item.gameObject,"color");
				iTween.ColorTo(item.gameObject,iTween.Hash("a",1,"time",.1f,
			                                           "easeType",iTween.EaseType.easeOutBack,
			                                           "includechildren",false));
				
			}
	}
}
