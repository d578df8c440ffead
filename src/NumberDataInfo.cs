/*
 * Serializable pair of an integer number and its count.
 */
using UnityEngine;
using System;

[Serializable]
public class NumberDataInfo  {
    public int number;
    public int count;
}
