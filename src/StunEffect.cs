/// <summary>
/// Adds one stun to the target on Apply and takes it back on Remove, so the stun lasts as long as
/// the effect.
/// </summary>
public sealed class StunEffect : BaseEffect
{
    public StunEffect(int duration) : base(duration)
    {
    }

    public override void Apply(IEffectRecepient target)
    {
        base.Apply(target);
        Target.AddStun();
    }

    public override void Remove()
    {
        base.Remove();
        Target.RemoveStun();
    }
}
