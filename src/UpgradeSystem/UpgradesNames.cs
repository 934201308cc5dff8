namespace UpgradeSystem
{
    /// <summary>
    /// In the order of UpgradeHandler's controllers.
    /// </summary>
    public enum UpgradesNames
    {
        Damage,
        Income,
        CritChance,
        Health,
        CritMultiplier
    }
}
