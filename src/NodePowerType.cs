/*
 * Power a board node can carry: None, a horizontal or vertical rocket, or a Bomb.
 */
using System;

[Serializable]
public enum NodePowerType
{
    None,
    HorizontalRocket,
    VeriticalRocket,
    Bomb,
}
