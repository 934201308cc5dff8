/*
 * Saved state of one inventory item, its ID, stack amount and worn flag, all set by the
 * constructor.
 */
using System;

namespace SaveSystem
{
    [Serializable]
    public sealed class ItemSaveData : SaveDataBase
    {
        public int Amount;
        public int ID;
        public bool IsWeared;

        public ItemSaveData(int iD, int amount, bool isWeared)
        {
            ID = iD;
            Amount = amount;
            IsWeared = isWeared;
        }
    }
}
