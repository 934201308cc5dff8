namespace Currency
{
    /// <summary>
    /// Shards of broken items, spent on item upgrades.
    /// </summary>
    public sealed class CraftCrystals : CurrencyBase
    {
    }
}
