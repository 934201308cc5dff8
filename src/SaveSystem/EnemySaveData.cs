/*
 * Serializable save record of one enemy's current health, armor and integer ID.
 */
using System;
using BreakInfinity;

namespace SaveSystem
{
    [Serializable]
    public sealed class EnemySaveData : SaveDataBase
    {
        public BigDouble CurrentHp;
        public BigDouble Armor;
        public int ID;
    }
}
