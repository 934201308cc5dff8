/*
 * With probability _chance, kills the enemy outright; a _chance of 0.1 succeeds on about one use
 * in ten.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "KillAction", menuName = "ScriptableObject / Abilities / Actions / KillAction")]
public sealed class KillAction : AbilityActionBase
{
    [SerializeField] private float _chance;

    public override void Apply(Player player, Enemy enemy)
    {
        if(Random.value < _chance)
        {
            enemy.Kill();
        }
    }
}
