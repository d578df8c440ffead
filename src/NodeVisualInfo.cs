/*
 * Serializable per-node display data: score, color, auto-deposit flag, bonas and text size.
 */
using System;
using UnityEngine;

[Serializable]
public struct NodeVisualInfo
{
    public int Score;
    public Color color;
    public bool isAutoDeposit;
    public int bonas;
    public float textSize;
}
