/// <summary>
/// Reward kinds Coin, Gems or Power, numbered 0 to 2.
/// </summary>
public enum RewardTypes
{
    Coin,
    Gems,
    Power,
}
