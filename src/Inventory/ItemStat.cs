/*
 * One stat on an item definition: its type, its base value and the strategy asset that scales it
 * by level. GetValue passes the level and base value to the strategy, so the same stat type can
 * grow differently on different items.
 */
using BreakInfinity;
using UnityEngine;
using Inventory.IncrementalStrategies;
using System;

namespace Inventory
{
    [Serializable]
    public sealed class ItemStat
    {
        [field: SerializeField] public StatType StatType { get; private set; }
        [field: SerializeField] public float BaseValue { get; private set; } = 1f;
        [field: SerializeField] public StatIncrementStrategy IncrementStrategy { get; private set; }

        public BigDouble GetValue(int level) => IncrementStrategy.GetValue(level, BaseValue);
    }
}
