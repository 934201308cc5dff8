/*
 * Saved game timer state: an integer second count plus a float current-second value.
 */
using System;

namespace SaveSystem
{
    [Serializable]
    public sealed class GameTimerSaveData : SaveDataBase
    {
        public int Seconds;
        public float CurrentSecond;
    }
}
