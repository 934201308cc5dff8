/*
 * Saved player health as current and maximum BigDouble values.
 */
using System;
using BreakInfinity;

namespace SaveSystem
{
    [Serializable]
    public sealed class PlayerSaveData : SaveDataBase
    {
        public BigDouble HP;
        public BigDouble MaxHP;
    }
}
