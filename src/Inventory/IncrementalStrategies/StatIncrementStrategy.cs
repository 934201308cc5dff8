/*
 * Base asset that turns an item level and a stat's base value into the stat's value.
 */
using BreakInfinity;
using UnityEngine;

namespace Inventory.IncrementalStrategies
{
    public abstract class StatIncrementStrategy : ScriptableObject
    {
        public abstract BigDouble GetValue(int level, float BaseValue);
    }
}
