/*
 * Stat growth in steps: integer division keeps the value flat for each _step levels. With a step
 * of 10 and a base of 3, levels 0 to 9 give 3 and levels 10 to 19 give 6.
 */
using BreakInfinity;
using UnityEngine;

namespace Inventory.IncrementalStrategies
{
    [CreateAssetMenu(fileName = nameof(StairIncrementalStrategy), menuName = "ScriptableObject / " + nameof(Inventory) + " / IncStrategy / " + nameof(StairIncrementalStrategy))]
    public sealed class StairIncrementalStrategy : StatIncrementStrategy
    {
        [SerializeField] private int _step = 10;

       public override BigDouble GetValue(int level, float BaseValue)
        {
            return BaseValue * (level / _step + 1);
        }
    }
}
