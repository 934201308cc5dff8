/*
 * An ability action that only logs its configured message and leaves the player and enemy
 * untouched.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DebugAbilityAction", menuName = "ScriptableObject / Abilities / Actions / DebugAbilityAction")]
public sealed class DebugAbilityAction : AbilityActionBase
{
    [SerializeField] private string _message;

    public override void Apply(Player player, Enemy enemy)
    {
        Debug.Log(_message);
    }
}
