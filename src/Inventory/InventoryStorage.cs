/*
 * List-backed item storage that raises Changed after each add, remove or clear. Items yields from
 * the live list lazily, so the list must not change while a caller is still enumerating it. The
 * nested Comparer orders item definitions by name and then by instance ID.
 */
using BreakInfinity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Inventory
{
    public sealed class InventoryStorage : IInventoryStorage
    {
        private readonly List<Item> _items = new();

        public event UnityAction<Item> Changed;

        /// <summary>
        /// The yield wrapper keeps callers from casting the result back to the List and changing
        /// it.
        /// </summary>
        public IEnumerable<Item> Items
        {
            get
            {
                foreach (var item in _items)
                {
                    yield return item;
                }
            }
        }

        public void Add(Item item)
        {
            _items.Add(item);
            Changed?.Invoke(item);
        }

        public bool TryRemove(Item item)
        {
            // Item does not override Equals, so matching is by reference; if the same item was
            // added twice, only one entry is removed.
            if (_items.Contains(item))
            {
                _items.Remove(item);
                Changed?.Invoke(item);
                return true;
            }
            return false;
        }

        public void Clear()
        {
            _items.Clear();
            // Clear passes null as the changed item, so listeners must accept null.
            Changed?.Invoke(null);
        }

        /// <summary>
        /// Counts by ItemData reference, so it includes every item built from the same definition
        /// asset, whatever its level.
        /// </summary>
        public int CountOf(ItemData item)
        {
            var count = 0;
            foreach (var stored in _items)
            {
                if (stored.ItemData == item) count++;
            }
            return count;
        }

        public class Comparer : IComparer<ItemData>
        {
            public static readonly Comparer Instance = new Comparer();

            /// <summary>
            /// Orders by name first, then by instance ID to break ties, so it returns 0 only when
            /// both are the same object.
            /// </summary>
            public int Compare(ItemData x, ItemData y)
            {
                if (x.LessThen(y)) return -1;

                if (y.LessThen(x)) return 1;

                var xId = x.GetInstanceID();
                var yId = y.GetInstanceID();

                if (xId < yId) return -1;

                if (xId > yId) return 1;

                return 0;
            }
        }
    }
}
