namespace Currency
{
    /// <summary>
    /// Gold: paid for kills and spent on upgrades.
    /// </summary>
    public sealed class SoftCurrency : CurrencyBase
    {
        /// <summary>
        /// A restarted run starts with no gold.
        /// </summary>
        public void OnRestartPlus()
        {
            Get(Value);
        }
    }
}
