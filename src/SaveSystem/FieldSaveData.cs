/*
 * Saved field state: level, enemies left and the current enemy's record.
 */
using System;
using BreakInfinity;

namespace SaveSystem
{
    [Serializable]
    public sealed class FieldSaveData : SaveDataBase
    {
        public int Level;
        public int EnemiesLeft;
        public EnemySaveData EnemySaveData;
    }
}
