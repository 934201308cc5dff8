/// <summary>
/// Deals a fixed amount of damage on each Tick call, whatever the delta, until time runs out; Apply
/// must run first to set Target.
/// </summary>
public class DamageOverTimeEffect : BaseEffect
{
    private readonly BreakInfinity.BigDouble _damageOverTick;

    public DamageOverTimeEffect(int duration, BreakInfinity.BigDouble damageOverTick) : base(duration)
    {
        _damageOverTick = damageOverTick;
    }

    public override void Tick(float delta)
    {
        base.Tick(delta);
        Target.TakeDamage(_damageOverTick);
    }
}
