/*
 * Saved inventory, stored as an array of per-item records.
 */
using System;

namespace SaveSystem
{
    [Serializable]
    public sealed class InventorySaveData : SaveDataBase
    {
        public ItemSaveData[] Items;
    }
}
