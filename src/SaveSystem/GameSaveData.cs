/*
 * Root save record that groups the per-subsystem records (three currencies, upgrades, field,
 * skills, statistics, timer, inventory and player) into one serializable object that is written
 * and read as a whole.
 */
using System;
using BreakInfinity;
using Currency;
using Hiddenobjects;
using Inventory;
using UnityEngine;

namespace SaveSystem
{
    [Serializable]
    public sealed class GameSaveData : SaveDataBase
    {
        public CurrencySaveData SoftCurrency;
        public CurrencySaveData HardCurrency;
        public CurrencySaveData ShardsCurrency;

        public UpgradeSaveData Upgrades;
        public FieldSaveData Field;
        public SkillSaveData Skills;
        public StatisticSaveData Statistic;
        public GameTimerSaveData Timer;
        public InventorySaveData Inventory;
        public PlayerSaveData Player;
    }
}
