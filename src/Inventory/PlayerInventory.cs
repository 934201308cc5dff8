/*
 * Player inventory that adds equipped slots, stat totals, and crystal-based upgrades and breaking.
 * _usedItems holds one equipped item per ItemType index, and _stats holds one total per StatType
 * index. Each change to slots or levels calls RecalculateValues, which rebuilds the totals and
 * raises ValuesUpdated. Break and OnRestartPlus refund TotalCost as craft crystals. Upgrade spends
 * UpgradeCost only when CanGet allows it and otherwise raises NotEnoughShards.
 */
using BreakInfinity;
using Currency;
using SaveSystem;
using UnityEngine;
using UnityEngine.Events;

namespace Inventory
{
    public sealed class PlayerInventory : AbstractInventory
    {
        [SerializeField] private Item[] _usedItems;
        /// <summary>
        /// Indexed by (int)StatType, so its length must cover every stat type that the items use.
        /// </summary>
        [SerializeField] private BigDouble[] _stats;

        [SerializeField] private CraftCrystals _craftCrystals;

        public BigDouble GetBust(StatType statType) => _stats[(int)statType];

        public event UnityAction NotEnoughShards;
        public event UnityAction Upgraded;
        public event UnityAction ValuesUpdated;
        public event UnityAction ItemBreaked;

        /// <summary>
        /// The refund happens first. Next, if this item was equipped, its slot is emptied so its
        /// stats are removed. Last, removing the item makes the storage raise Changed.
        /// </summary>
        public void Break(Item item)
        {
            var amount = item.TotalCost;
            _craftCrystals.Add(amount);

            if (item == _usedItems[(int)item.ItemData.Type]) 
            {
                _usedItems[(int)item.ItemData.Type] = null;
                RecalculateValues();
            }

            Storage.TryRemove(item);
            ItemBreaked?.Invoke();
        }

        public void Upgrade(Item item)
        {
            // The cost is read before the upgrade: a tier 1 item at level 2 costs 3 crystals and
            // then reaches level 3.
            if (_craftCrystals.CanGet(item.UpgradeCost))
            {
                _craftCrystals.Get(item.UpgradeCost);
                item.Upgrade();
                Upgraded?.Invoke();
                RecalculateValues();
            }
            else
            {
                NotEnoughShards?.Invoke();
            }
        }

        public void OnRestartPlus()
        {
            BigDouble amount = 0;
            foreach (var item in Storage.Items)
            {
                // Every stored item, equipped or not, is turned into crystals before storage and
                // the equipped slots are cleared.
                amount += item.TotalCost;
            }

            _craftCrystals.Add(amount);
            Debug.Log(amount);
            Storage.Clear();
            System.Array.Clear(_usedItems, 0, _usedItems.Length);
            RecalculateValues();
        }

        public void SetItemInCell(Item item, ItemType type)
        {
            _usedItems[(int)type] = item;
            RecalculateValues();
        }

        public bool CompareItemInCell(Item item)
        {
            return item == _usedItems[(int)item.ItemData.Type];
        }

        /// <summary>
        /// Rebuilds the totals from scratch each time: every total is set to zero, then each
        /// equipped item's stat values at its level are added. Two equipped items with Damage 5 and
        /// Damage 7 give a Damage total of 12.
        /// </summary>
        private void RecalculateValues()
        {
            for (var i = 0; i < _stats.Length; i++)
            {
                _stats[i] = 0;
            }

            foreach (var item in _usedItems)
            {
                // A slot is null after a break, a restart plus, or while its item is being
                // dragged.
                if (item == null || item.ItemData == null) continue;

                foreach (var stat in item.ItemData.Stats)
                {
                    _stats[(int)stat.StatType] += stat.GetValue(item.Level);
                }
            }

            ValuesUpdated?.Invoke();
        }

        /// <summary>
        /// Worn means the slot for the item's type holds this exact reference.
        /// </summary>
        protected override bool IsWeared(Item item) => _usedItems[(int)item.ItemData.Type] == item;

        protected override void TryWear(Item newItem)
        {
            SetItemInCell(newItem, newItem.ItemData.Type);
        }
    }
}
