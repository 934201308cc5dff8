using UnityEngine;

/// <summary>
/// One effect of an ability; an Ability runs several in sequence.
/// </summary>
public abstract class AbilityActionBase : ScriptableObject
{
    public abstract void Apply(Player player, Enemy enemy);
}
