using System;

[Serializable]
public class Achievement : ICopy<Achievement>
{
    /// <summary>
    /// The key that matches a saved achievement with its inspector one.
    /// </summary>
    public string IOSID = string.Empty;
    public AchievementType AType;
    public int AchiValue;
    public string SwarmID = string.Empty;
    public string GPGID = string.Empty;
    public string Message = string.Empty;
    public string AnalyticValue = string.Empty;
    public string PrefKey = string.Empty;

    public Achievement Copy()
    {
        // Every field is a value or an immutable string, so a shallow copy is a full one.
        return (Achievement)MemberwiseClone();
    }
}
