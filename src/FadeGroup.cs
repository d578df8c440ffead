/*
 * Fades each listed object, children included, from alpha STValue to ENValue over FadeTime,
 * ignoring time scale: first a near-instant snap to the start alpha, then the timed fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IxlaVel.Gaming.Engine;  

public class FadeGroup : MonoBehaviour {
  [HideInInspector]
  public float FadeWait = 0.0f;
  public List<GameObject> FadeObjects;
  [Range(0, 1)]
  public float ENValue = 0.0f;
  [Range(0, 1)]
  public float STValue = 1.0f;
  [Range(0, 1)]
  public float FadeTime = 1.0f;

  // Use this for initialization
  private IEnumerator Start () {
    // With the default FadeTime of 1, FadeWait is 1.24.
    FadeWait = 0.2f + this.FadeTime + 0.04f;
    int i = 0;
    while (i < this.FadeObjects.Count)
    {
      iTween.ColorTo(this.FadeObjects[i], iTween.Hash("a", this.STValue, "time", 0.01f, "isignoretimescale", true, "includechildren", true));
      i++;
    }
    // The 0.02s wait outlasts the 0.01s snap, so that tween is over before the fade starts.
    yield return StartCoroutine(GameEngine.Wait(0.02f));
    i = 0;
    while (i < this.FadeObjects.Count)
    {
      iTween.ColorTo(this.FadeObjects[i], iTween.Hash("a", this.ENValue, "time", this.FadeTime, "isignoretimescale", true, "includechildren", true));
      i++;
    }
    // Waits 0.04s past FadeTime, so the coroutine ends after the fade.
    yield return StartCoroutine(GameEngine.Wait(this.FadeTime + 0.04f));
  }
}
