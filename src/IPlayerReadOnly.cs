using BreakInfinity;

/// <summary>
/// What an enemy reads of the player when it is hit.
/// </summary>
public interface IPlayerReadOnly
{
    BigDouble MinDamage { get; }
    BigDouble MaxDamage { get; }
    BigDouble CritMultiplier { get; }
    bool IsCrit();
}
