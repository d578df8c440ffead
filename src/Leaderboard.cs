/*
 * Serializable holder of two leaderboard strings, each empty by default.
 */
using System;

[Serializable]
public class Leaderboard
{
    public string LBoardIOS = string.Empty;
    public string LBoardGPGService = string.Empty;
}
