/*
 * Grid cell with a settable Node, a read-only GridIndex and a 2D position.
 */
using UnityEngine;

public interface IEmptyCell
{
    Node node { get; set; }
    GridIndex index { get; }
    Vector2 position { get; }
}
