/*
 * Contract for a collection of items that can be listed, added to, cleared, removed from when
 * possible, and watched through Changed.
 */
using System.Collections.Generic;
using UnityEngine.Events;

namespace Inventory
{
    public interface IInventoryStorage
    {
        IEnumerable<Item> Items { get; }

        event UnityAction<Item> Changed;

        void Add(Item item);
        bool TryRemove(Item item);
        void Clear();
    }
}
