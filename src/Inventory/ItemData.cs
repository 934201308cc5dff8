/*
 * Definition asset for one kind of item: an ID for saves, display data, a slot type, a tier and
 * stats. LessThen compares names with string.CompareTo, which is culture-sensitive, and the
 * storage comparer sorts by it first.
 */
using UnityEngine;

namespace Inventory
{
    [CreateAssetMenu(fileName = nameof(ItemData), menuName = "ScriptableObject / Inventory / " + nameof(ItemData))]
    public sealed class ItemData : ScriptableObject
    {
        /// <summary>
        /// Must be unique across AllItems, because saves store only this number and loading returns
        /// the first match.
        /// </summary>
        [field: SerializeField] public int ID { get; private set; }
        [field: SerializeField] public string Name { get; private set; }
        [field: SerializeField] public ItemType Type { get; private set; }
        [field: SerializeField] public Sprite Sprite { get; private set; }
        [field: SerializeField] public string Description { get; private set; }
        [field: SerializeField] public int HardCost { get; private set; }
        [field: SerializeField] public int Tier { get; private set; }
        [field: SerializeField] public ItemStat[] Stats { get; private set; }

        public bool LessThen(ItemData other)
        {
            return Name.CompareTo(other.Name) < 0;
        }
    }
}
