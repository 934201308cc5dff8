/*
 * Asset that holds a pool of item definitions for one tier; GetRandom picks an entry uniformly,
 * because the int overload of Random.Range excludes its upper bound.
 */
using UnityEngine;
using Random = UnityEngine.Random;

namespace Inventory
{
    [CreateAssetMenu(fileName = "ItemsList", menuName = "ScriptableObject / Inventory / " + nameof(ItemsList))]
    public sealed class ItemsList : ScriptableObject
    {
        [SerializeField] private ItemData[] _items;

        [field: SerializeField] public int Tier { get; private set; }

        public ItemData GetRandom() => _items[Random.Range(0, _items.Length)];
    }
}
