/*
 * Serializable holder for one saved board string, compared by value. Two instances are equal when
 * their LastBoard strings match, and null equals only null.
 */
using System;
using UnityEngine;

[Serializable]
public class UndoData
{
    public string LastBoard;
    public UndoData()
    {
        // Starts as an empty string, not null, so ToString returns a string right away.
        LastBoard = string.Empty;
    }
    public override string ToString()
    {
        return LastBoard;
    }
    public bool Equals(UndoData p)
    {
        return this == p;
    }
    public override bool Equals(object obj)
    {
        if (System.Object.ReferenceEquals(this, obj))
        {
            return true;
        }

        // The cast throws for an argument that is not an UndoData; a null obj passes through to
        // the operator and gives false.
        return this == (UndoData)obj;
    }
    public override int GetHashCode()
    {
        // Hashes the same string that == compares, and returns 0 when it is null.
        return LastBoard == null ? 0 : LastBoard.GetHashCode();
    }
    public static bool operator ==(UndoData a, UndoData b)
    {
        // If both are null, or both are same instance, return true.
        if (System.Object.ReferenceEquals(a, b))
        {
            return true;
        }
        // If one is null, but not both, return false.
        if (((object)a == null) || ((object)b == null))
        {
            return false;
        }

        return a.LastBoard == b.LastBoard;
    }
    public static bool operator !=(UndoData a, UndoData b)
    {
        return !(a == b);
    }

}
