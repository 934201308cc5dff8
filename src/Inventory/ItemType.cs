namespace Inventory
{
    /// <summary>
    /// The equipment slots; worn items and slot drops are indexed by it.
    /// </summary>
    public enum ItemType
    {
        Weapon,
        Armor
    }
}
