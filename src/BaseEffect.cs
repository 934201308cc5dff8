/// <summary>
/// A timed effect. Apply stores the target and registers the effect with it, and each Tick
/// subtracts delta from the remaining time. IsFinished turns true at zero or below, after which
/// Enemy.Tick calls Remove.
/// </summary>
public abstract class BaseEffect
{
    public IEffectRecepient Target { get; private set; }

    private readonly int _duration;
    private float _timeRemainse;

    public BaseEffect(int duration)
    {
        _duration = duration;
        _timeRemainse = duration;
    }

    public virtual void Apply(IEffectRecepient target)
    {
        Target = target;
        Target.Apply(this);
    }

    public virtual void Tick(float delta)
    {
        _timeRemainse -= delta;
    }

    public virtual void Remove() { }

    public bool IsFinished()
    {
        return _timeRemainse <= 0;
    }
}
