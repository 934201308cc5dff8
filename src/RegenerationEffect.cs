/// <summary>
/// Heals the target a fixed amount on each Tick call until time runs out; Enemy's Heal caps HP at
/// MaxHP.
/// </summary>
public sealed class RegenerationEffect : BaseEffect
{
    private readonly BreakInfinity.BigDouble _healAmount;

    public RegenerationEffect(int duration, BreakInfinity.BigDouble healAmount) : base(duration)
    {
        _healAmount = healAmount;
    }

    public override void Tick(float delta)
    {
        base.Tick(delta);
        Target.Heal(_healAmount);
    }
}
