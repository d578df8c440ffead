/// <summary>
/// Alert kinds. None is -1, the next four take 0 to 3, then 11 and 12.
/// </summary>
public enum AlertType
{
    None = -1,
    RemoveAds,
    Review,
    GPGClicked,
    Continue4Power,
    InAppWindow = 11,
    NotEnoughCoin = 12,
}
