/*
 * Damages the enemy with the player's rolled damage scaled by the modifier; 1.5 raises the roll by
 * half before crit and armor.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "EnemyDamageAction", menuName = "ScriptableObject / Abilities / Actions / EnemyDamageAction")]
public sealed class EnemyDamageAction : AbilityActionBase
{
    [SerializeField] private float _modifier = 1f;

    public override void Apply(Player player, Enemy enemy)
    {
        enemy.TakeDamage(player, _modifier);
    }
}
