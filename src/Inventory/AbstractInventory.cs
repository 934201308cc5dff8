/*
 * Base inventory that keeps items in an InventoryStorage and converts them to and from save data.
 * Items takes a snapshot of each stored item as its ID, its level and whether the subclass counts
 * it as worn. Load rebuilds each item by looking its ID up in AllItems, asks the subclass to wear
 * the flagged ones, and then stores them. Subclasses define what worn means through IsWeared and
 * TryWear.
 */
using SaveSystem;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Inventory
{
    public abstract class AbstractInventory : MonoBehaviour, IInventory, ISaveable<InventorySaveData>
    {
        [field: SerializeField] public AllItems AllItems { get; private set; }
        public IInventoryStorage Storage { get; private set; } = new InventoryStorage();

        public event UnityAction ItemAdded;

        /// <summary>
        /// Every read builds a new array, so callers get a snapshot that does not change with the
        /// storage.
        /// </summary>
        public ItemSaveData[] Items
        {
            get
            {
                var list = new List<ItemSaveData>();
                foreach (var item in Storage.Items)
                {
                    list.Add(new ItemSaveData(item.ItemData.ID, item.Level, IsWeared(item)));
                }

                return list.ToArray();
            }
        }

        public void Load(InventorySaveData data)
        {
            foreach (var item in data.Items)
            {
                // A negative value stops the load with an exception that names the item; zero
                // passes.
                if (item.Amount < 0) throw new System.Exception(AllItems.GetItemFromId(item.ID).Name + " amount must be positive");

                // The saved ID is looked up with GetItemFromId, so the array order need not match
                // the IDs.
                var newItem = new Item(AllItems.GetItemFromId(item.ID), item.Amount);

                // Wearing happens before Storage.Add, so the item is already equipped when the
                // storage raises Changed for it.
                if(item.IsWeared) TryWear(newItem);

                Storage.Add(newItem);
            }
        }

        protected abstract bool IsWeared(Item item);
        protected abstract void TryWear(Item newItem);

        /// <summary>
        /// Both overloads raise ItemAdded after the storage has raised its own Changed event.
        /// </summary>
        public void AddItem(Item item)
        {
            Storage.Add(item);
            ItemAdded?.Invoke();
        }

        public void AddItem(ItemData data, int level)
        {
            Storage.Add(new Item(data, level));
            ItemAdded?.Invoke();
        }

        public InventorySaveData Save() => new InventorySaveData() { Items = Items };
    }
}
