/*
 * Serializable save record holding one currency balance as a BigDouble.
 */
using System;
using BreakInfinity;

namespace SaveSystem
{
    [Serializable]
    public sealed class CurrencySaveData : SaveDataBase
    {
        public BigDouble Value;

        public CurrencySaveData()
        {
        }
    }
}
