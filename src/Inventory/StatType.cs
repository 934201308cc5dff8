namespace Inventory
{
    /// <summary>
    /// The stats that items raise; the inventory's totals are indexed by it.
    /// </summary>
    public enum StatType
    {
        MinDamage,
        MaxDamage,
        Health,
        CritChance,
        CritValue,
        Armor
    }
}
