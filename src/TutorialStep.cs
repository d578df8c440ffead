/*
 * Serializable tutorial step: target cell, message, hide delay, text size and step type.
 */
using UnityEngine;

[System.Serializable]
public class TutorialStep {

	public GridIndex Node4Step;
	public string Message2Show;
	public float HideMessageAfter;
	public double CharSize;
	public TutorialStepTypes StepType = TutorialStepTypes.NormalTap;

}
