/*
 * Serializable record; MinDotBeforeThis defaults to -1 and IsGentrate to true.
 */
using UnityEngine;
using System;

[Serializable]
public class GenrateableDots  {
    public int Value;
    public string E2dBFValue;
    public int MinDotBeforeThis = -1;
    public bool IsGentrate = true;
}
