/*
 * Ad providers as bit flags: None is 0, and AdMob | AdColony is 5.
 */
using System;

[Flags]
public enum Provider
{
    None = 0,
    AdMob = 1,
    Chartboost = 2,
    AdColony = 4,
    Inmobi = 8,
}
