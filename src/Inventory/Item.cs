/*
 * A stored item: a definition plus an upgrade level. The upgrade cost grows with both level and
 * tier, and TotalCost adds up every past upgrade cost plus one.
 */
using BreakInfinity;
using System;
using UnityEngine;

namespace Inventory
{
    [Serializable]
    public sealed class Item
    {
        [field: SerializeField] public ItemData ItemData { get; private set; }
        [field: SerializeField] public int Level { get; private set; }

        public Item(ItemData itemData, int level)
        {
            ItemData = itemData;
            Level = level;
        }

        /// <summary>
        /// A tier 2 item at level 3 costs (3 + 1) * 2 = 8 to upgrade next.
        /// </summary>
        public int UpgradeCost => (Level + 1) * ItemData.Tier;

        /// <summary>
        /// Sums the cost of each upgrade from level 0 and adds 1: a tier 2 item at level 3 gives 1
        /// + 2 + 4 + 6 = 13, which Break refunds as crystals.
        /// </summary>
        public BigDouble TotalCost
        {
            get
            {
                BigDouble sum = 1;
                for (var i = 0; i < Level; i++)
                {
                    sum += (i + 1) * ItemData.Tier;
                }

                return sum;
            }
        }

        public void Upgrade() => Level++;

    }
}
