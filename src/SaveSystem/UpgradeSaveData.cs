/*
 * Saved upgrade levels as a list of ints, created empty by the constructor.
 */
using System;
using System.Collections.Generic;

namespace SaveSystem
{
    [Serializable]
    public sealed class UpgradeSaveData : SaveDataBase
    {
        public List<int> Levels;

        public UpgradeSaveData()
        {
            Levels = new List<int>();
        }
    }
}
