/// <summary>
/// Leaderboard kinds, Currency or Score, numbered 0 and 1.
/// </summary>
public enum LeaderboardType
{
    Currency,
    Score,
}
