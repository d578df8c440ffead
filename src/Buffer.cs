/*
 * Plain serializable data holding four float margins, for left, top, right and bottom; the
 * parameterless constructor and Zero give all zeros.
 */
using UnityEngine;

[System.Serializable]
public class Buffer
{
	public float Left;
	public float Right;
	public float Top;
	public float Bottom;
	public Buffer ()
	{
		Left = 0;
		Right = 0;
		Top = 0;
		Bottom = 0;	
	}

	/// <summary>
	/// Arguments run left, top, right, bottom; this differs from the field order.
	/// </summary>
	public Buffer (float left, float top, float right, float bottom)
	{
		Left = left;
		Right = right;
		Top = top;
		Bottom = bottom;
	}

	/// <summary>
	/// Each access builds a new instance, so changing the result never alters a shared zero value.
	/// </summary>
	public static Buffer Zero {get { return new Buffer(0,0,0,0);}}
}
