using UnityEngine;
using System;

[Serializable]
public class EmptyCell : IEmptyCell
{
    [SerializeField]
    private GridIndex _index;
    
    [SerializeField]
    private Vector2 _position;
    
    public EmptyCell(GridIndex index, Vector2 position)
    {
        _index = index;
        _position = position;
    }

    public Node node { get; set; }

    public GridIndex index { get { return _index; } }

    public Vector2 position { get { return _position; } }

    public override string ToString()
    {
        return string.Format("{0} => {1} ", _index, node) ;
    }


    /// <summary>
    /// Throws if obj is another type (null gives false); equality compares only the grid index,
    /// not the node or position.
    /// </summary>
    public override bool Equals(object obj)
    {
        return this == (EmptyCell)obj;
    }
    public override int GetHashCode()
    {
        return _index.GetHashCode();
    }
    /// <summary>
    /// Two nulls are equal; null and a cell are not.
    /// </summary>
    public static bool operator ==(EmptyCell l, EmptyCell r)
    {
        if (System.Object.ReferenceEquals(l, null) || System.Object.ReferenceEquals(r, null))
            return System.Object.ReferenceEquals(l, r);
        return l.index == r.index;
    }
    public static bool operator !=(EmptyCell l, EmptyCell r)
    {
        return !(l == r);
    }
}
