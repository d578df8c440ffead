/*
 * Screen regions a touch zone can cover: four halves, four corners, or FullScreen.
 */
using System;

[Serializable]
public enum ScreenTouchZoneType
{
    HalfLeft,
    HalfRight,
    HalfTop,
    HalfBottom,
    TopLeftCorner,
    TopRightCorner,
    BottomLeftCorner,
    BottomRightCorner,
    FullScreen,
}
