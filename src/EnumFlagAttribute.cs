using System;
using UnityEngine;

/// <summary>
/// Inspector only: shows a [Flags] enum field (such as a Menus layer) as a multi-select mask.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class EnumFlagAttribute : PropertyAttribute
{
}
