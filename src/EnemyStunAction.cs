/*
 * With probability _chance, stuns the enemy for _duration time units. Each success adds a separate
 * stun, so stuns stack through the enemy's counter.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "EnemyStunAction", menuName = "ScriptableObject / Abilities / Actions / EnemyStunAction")]
public sealed class EnemyStunAction : AbilityActionBase
{
    [SerializeField] private float _chance;
    [SerializeField] private int _duration;

    public override void Apply(Player player, Enemy enemy)
    {
        if(Random.value < _chance)
        {
            var stun = new StunEffect(_duration);
            stun.Apply(enemy);
        }
    }
}
