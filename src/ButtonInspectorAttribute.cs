using System;

/// <summary>
/// Inspector only: puts a button in the inspector that calls the marked method.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class ButtonInspectorAttribute : Attribute
{
}
