/*
 * Stat growth proportional to level: base 2.5 at level 4 gives 10, and level 0 gives 0.
 */
using BreakInfinity;
using UnityEngine;

namespace Inventory.IncrementalStrategies
{
    [CreateAssetMenu(fileName = nameof(LinearIncrementStrategy), menuName = "ScriptableObject / " + nameof(Inventory) + " / IncStrategy / " + nameof(LinearIncrementStrategy))]
    public sealed class LinearIncrementStrategy : StatIncrementStrategy
    {
        public override BigDouble GetValue(int level, float BaseValue)
        {
            return level * BaseValue;
        }
    }
}
