namespace Currency
{
    /// <summary>
    /// Gems: paid on every fifth level and spent on skills.
    /// </summary>
    public sealed class HardCurrency : CurrencyBase
    {
    }
}
