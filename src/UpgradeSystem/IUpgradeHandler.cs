namespace UpgradeSystem
{
    /// <summary>
    /// Gives the upgrade conditions each upgrade by its name.
    /// </summary>
    public interface IUpgradeHandler
    {
        UpgradeController this[UpgradesNames name] { get; }
    }
}
