/// <summary>
/// In-app product kinds: Consumable, NonConsumable, and two subscription types.
/// </summary>
public enum InAppTypes
{
    Consumable,
    NonConsumable,
    Subscription,
    AutoRenewSubscription,
}
