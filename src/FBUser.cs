using System.Collections.Generic;

[System.Serializable]
public class FBUser : System.IComparable<FBUser>
{
	public string ID;
	public string Name;
	public string Gender;
	public string EMail;
	public string PhotoURL;
	public string ProfileURL;
    public int AgeRangeMin;
	public bool IsVerified;
    public bool Installed;
    public string InstallType;
    public int Score;
	
	public string Token;
	
	public List<string> Permissions = new List<string>();

    public int CompareTo(FBUser other)
    {
        // Orders by name ignoring case under the current culture, so order can differ between
        // device locales; a null other player throws here.
        return string.Compare(this.Name, other.Name, System.StringComparison.CurrentCultureIgnoreCase);
    }

    public int CompareByScore(FBUser other)
    {
        // Arguments are swapped so higher scores sort first, e.g. scores 90 and 40 give 90 before
        // 40.
        return other.Score.CompareTo(this.Score);
    }

}

/// <summary>
/// Gives List.Sort a descending-score order that also tolerates null entries.
/// </summary>
public class FBUserScoreComparer : IComparer<FBUser>
{
    public int Compare(FBUser x, FBUser y)
    {            
        int ret;

        if (x == null)
        {
            if (y == null)
            {
                // If x is null and y is null, they're equal. 
                ret = 0;
            }
            else
            {
                // If x is null and y is not null, y is greater. 
                ret = -1;
            }
        }
        else
        {
            // If x is not null...
            if (y == null)
            // ...and y is null, x is greater.
            {
                // Null players sort before any non-null player, so a sorted list starts with its
                // nulls.
                ret = 1;
            }
            else
            {
                // ...and y is not null, compare the scores.
                ret = x.CompareByScore(y);
            }
        }

        return ret;
    }
}
