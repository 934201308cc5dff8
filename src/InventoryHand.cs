/// <summary>
/// Return target for inventory items, with the default return hook that does nothing.
/// </summary>
public sealed class InventoryHand : DropHand
{
}
