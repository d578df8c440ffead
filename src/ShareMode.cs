/*
 * Share targets, with None set to -1. This makes default(ShareMode) Game, not None.
 */
using System;

[Serializable]
public enum ShareMode
{
    None = -1,
    Game,
    Highscore,
    Challenge,
}
