/*
 * Chooses an enemy type for a level from three tiered lists. Levels up to 5 use the first list, 6
 * to 10 the second and higher levels the third; GetConcreteEnemy reads by position.
 */
using BreakInfinity;
using System;
using UnityEngine;

[Serializable]
public sealed class EnemySpawner
{
    [SerializeField] private EnemyList[] _enemyList;

    [SerializeField] private EnemyList _allEnemies;

    public EnemyData GetEnemy(int level)
    {
        var index = CalculateIndex(level);
        return _enemyList[index].Get();
    }
    
    public EnemyData GetConcreteEnemy(int id)
    {
        return _allEnemies.Get(id);
    }

    private static int CalculateIndex(int level)
    {
        if (level <= 5) return 0;
        if (level <= 10) return 1;
        return 2;
    }
}
