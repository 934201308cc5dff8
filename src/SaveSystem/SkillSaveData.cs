/*
 * Saved skill levels, one int per skill in the handler's array order; the list starts empty rather
 * than null.
 */
using System;
using System.Collections.Generic;

namespace SaveSystem
{
    [Serializable]
    public sealed class SkillSaveData : SaveDataBase
    {
        public List<int> Levels;

        public SkillSaveData()
        {
            Levels = new List<int>();
        }
    }
}
