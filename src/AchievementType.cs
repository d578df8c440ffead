/// <summary>
/// Kinds of achievement, Score or Combination, numbered 0 and 1.
/// </summary>
public enum AchievementType
{
    Score,
    Combination,
}
