/*
 * Saved statistics, kept as a list of elements that each hold a previous and a current BigDouble
 * value. The constructor creates the list empty, so elements can be added without a null check.
 */
using System;
using System.Collections.Generic;
using BreakInfinity;

namespace SaveSystem
{
    [Serializable]
    public sealed class StatisticElementSaveData : SaveDataBase
    {
        public BigDouble Previous;
        public BigDouble Current;
    }
    

    [Serializable]
    public sealed class StatisticSaveData : SaveDataBase
    {
        public List<StatisticElementSaveData> Elements;

        public StatisticSaveData()
        {
            Elements = new List<StatisticElementSaveData>();
        }
    }
}
