/// <summary>
/// StoreOrigan values: None, the undo, remove-cell and swap-cell powers, or BetScreen.
/// </summary>
public enum StoreOrigan
{
    None,
    UndoPower,
    RemoveCellPower,
    SwapCellPower,
    BetScreen
}
