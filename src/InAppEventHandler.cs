/// <summary>
/// Handler type for in-app purchase events, receiving the product SKU.
/// </summary>
public delegate void InAppEventHandler(string sku);
