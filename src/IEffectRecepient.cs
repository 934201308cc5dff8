using BreakInfinity;

/// <summary>
/// Whatever timed effects can be applied to.
/// </summary>
public interface IEffectRecepient
{
    void Apply(BaseEffect effect);
    void TakeDamage(BigDouble damage);
    void Heal(BigDouble healAmount);
    void AddStun();
    void RemoveStun();
}
