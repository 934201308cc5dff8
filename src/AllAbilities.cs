/*
 * Ordered list of every ability, read by position; rows use position 0 as the default ability.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AllAbilities", menuName = "ScriptableObject / Abilities / AllAbilities")]
public class AllAbilities : ScriptableObject
{
    [SerializeField] private Ability[] _abilities;
    public Ability this[int index] => _abilities[index];
    public int Length => _abilities.Length;
}
