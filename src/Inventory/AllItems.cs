/*
 * Asset that lists every item definition. GetItemFromId scans the array in order and returns the
 * first entry whose ID matches, so duplicate IDs resolve to the earlier entry; if no entry
 * matches, it throws.
 */
using UnityEngine;

namespace Inventory
{
    [CreateAssetMenu(fileName = nameof(AllItems), menuName = "ScriptableObject / Inventory / " + nameof(AllItems))]
    public sealed class AllItems : ScriptableObject
    {
        [SerializeField] private ItemData[] _allItems;

        /// <summary>
        /// The indexer uses the position in the array, not the ID.
        /// </summary>
        public ItemData this[int index] => _allItems[index];

        public ItemData GetItemFromId(int id)
        {
            foreach (var data in _allItems)
            {
                if (data.ID == id) return data;
            }
            throw new System.Exception("Проставь Айдишники");
        }
    }
}
