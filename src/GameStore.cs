/// <summary>
/// Target stores: three Apple platforms, Google Play and two Amazon variants.
/// </summary>
public enum GameStore
{
    iOS,
    AppleTV,
    MacApp,
    GooglePlay,
    Amazon,
    AmazonUnderground
}
