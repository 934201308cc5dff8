/*
 * Saves and restores the game by gathering each subsystem's save record into one GameSaveData
 * stored under the key "save". Loading hands each record back to the subsystem that made it.
 * TryLaunch reports whether a stored save could be read, so a false result leaves every subsystem
 * untouched. Save and TryLaunch use the same key, so what Save writes is what TryLaunch reads
 * back.
 */
using Currency;
using Inventory;
using SkillSystem;
using UnityEngine;
using UpgradeSystem;

namespace SaveSystem
{
    public sealed class SaveMediator : MonoBehaviour
    {
        [SerializeField] private SoftCurrency _softCurrency;
        [SerializeField] private HardCurrency _hardCurrency;
        [SerializeField] private CraftCrystals _craftCrystals;
        [SerializeField] private Field _field;
        [SerializeField] private UpgradeHandler _upgradeHandler;
        [SerializeField] private SkillsHandler _skillsHandler;
        [SerializeField] private PlayerInventory _inventory;
        [SerializeField] private Statistic.StatisticMediator _statistic;
        [SerializeField] private GameTime.GameTimer _timer;
        [SerializeField] private Player _player;

        public bool TryLaunch()
        {
            // Data is applied only after a successful read; on failure nothing is loaded and false
            // is returned.
            if (Saver.TryLoadData<GameSaveData>(out var result,"save"))
            {
                Load(result);
                return true;
            }
            return false;
        }

        public void Save()
        {
            // Each call builds a new snapshot, with every subsystem's Save returning its own
            // record.
            var result = new GameSaveData
            {
                HardCurrency = _hardCurrency.Save(),
                SoftCurrency = _softCurrency.Save(),
                ShardsCurrency = _craftCrystals.Save(),
                Field = _field.Save(),
                Upgrades = _upgradeHandler.Save(),
                Skills = _skillsHandler.Save(),
                Inventory = _inventory.Save(),

                Statistic = _statistic.Save(),
                Timer = _timer.Save(),
                Player = _player.Save()
        };
            Saver.SaveData(result, "save");
        }

        /// <summary>
        /// Hard currency is restored before skills, and SkillsHandler.Load reads the hard currency
        /// balance to refresh skill frames, so this order lets those frames match the loaded
        /// balance.
        /// </summary>
        private void Load(GameSaveData data)
        {
            _hardCurrency.Load(data.HardCurrency);
            _softCurrency.Load(data.SoftCurrency);
            _craftCrystals.Load(data.ShardsCurrency);
            _field.Load(data.Field);
            _upgradeHandler.Load(data.Upgrades);
            _skillsHandler.Load(data.Skills);
            _inventory.Load(data.Inventory);
            _statistic.Load(data.Statistic);
            _timer.Load(data.Timer);
            _player.Load(data.Player);
        }
    }
}
