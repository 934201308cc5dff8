/*
 * Picks an enemy type by weight: a roll between 0 and _sum is reduced by each width in turn until
 * it reaches zero. Example: with widths 3, 5 and 2, a roll of 6.2 picks the second.
 */
using System;
using UnityEngine;

[CreateAssetMenu(fileName = "EnemyList", menuName = "ScriptableObject / Enemies / EnemyList")]
public sealed class EnemyList : ScriptableObject
{
    [SerializeField] private Chance[] _chances;
    [SerializeField] private float _sum;

    public EnemyData Get()
    {
        var rand = UnityEngine.Random.Range(0, _sum);
        foreach (var chance in _chances)
        {
            rand -= chance.Width;
            if (rand <= 0) return chance.Data;
        }
        throw new Exception("Invalid sum Value");
    }

    public EnemyData Get(int id)
    {
        return _chances[id].Data;
    }
}
