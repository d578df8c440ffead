using System;
using System.Collections.Generic;

/// <summary>
/// Everything saved about the player, written as XML to the "Settings" file. A new player starts
/// with the tutorial, the hint help and both sound settings on.
/// </summary>
[Serializable]
public class PlayerPrefrence
{
    public List<Mode> Modes { get; set; }

    public int Score;
    public int BestScore;
    public int Coins;
    public int GameLaunchCount;

    public bool IsGPTutorial = true;
    public bool IsHintHelp = true;
    public bool IsNeverReview;
    public bool IsRated;
    public bool IsSFX = true;
    public bool IsMusic = true;

    public float AppVersion;

    public string PlayerName = string.Empty;
    public string PlayerID = string.Empty;
    public FBUser MyFBInfo = new FBUser();

    public PlayerPrefrence()
    {
        Modes = new List<Mode>();
    }
}
