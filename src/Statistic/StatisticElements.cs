namespace Statistic
{
    /// <summary>
    /// In the order of StatisticHandler's controllers.
    /// </summary>
    public enum StatisticElements
    {
        Gold,
        Crystals,
        PigsCatched,
        PigsMissed,
        DamageTaken,
        Hits,
        Kills,
        DamageDealed,
        UpgradesAmount,
        ItemsDestroyed,
        ItemsFindet,
        Time
    }
}
