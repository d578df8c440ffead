/*
 * Serializable pairing of a GameObject with a 2D position.
 */
using UnityEngine;

[System.Serializable]
public class TBBarBannerAdsSetting {
    public GameObject BarGrp;
    public Vector2 BarPos;
}
