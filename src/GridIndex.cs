/*
 * Serializable integer (x, y) cell coordinate whose equality compares both fields.
 */
using UnityEngine;
using System;

[Serializable]
public struct GridIndex
{
	public int x;
	public int y;

	public GridIndex(int x_, int y_)
	{
		x = x_;
		y = y_;
	}

	public static GridIndex Zero { get { return new GridIndex(0, 0); } }

	public override string ToString()
	{
		return string.Format("[" + x + ", " + y + "]");
	}

    public override bool Equals(object obj)
    {
        // The unboxing cast throws when obj is null or is not a GridIndex.
        return this == (GridIndex)obj;
    }
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public bool IsValid
    {
        get
        {
            // Only -1 marks a coordinate as invalid: (3, -1) is invalid, but (-2, 0) still counts
            // as valid.
            return (x != -1 && y != -1);
        }
    }
    public static bool operator ==(GridIndex l, GridIndex r)
	{
		return (l.x == r.x) && (l.y == r.y);
	}
	
	public static bool operator !=(GridIndex l, GridIndex r)
	{
		return !(l == r);
	}
}
