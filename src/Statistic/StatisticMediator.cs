/*
 * Feeds the statistics handler by turning game events into additions to named counters. These
 * cover currency gains, hidden-object catches and misses, player hits and damage taken, enemy
 * kills and damage dealt, upgrades, items found and broken, and timer ticks. It subscribes while
 * enabled and unsubscribes when disabled, enabling and disabling the handler alongside. Each
 * spawned enemy's damage and death events stay hooked until that enemy dies. Save and Load pass
 * straight through to the handler.
 */
using SaveSystem;
using UnityEngine;

namespace Statistic
{
    public sealed class StatisticMediator : MonoBehaviour, ISaveable<StatisticSaveData>
    {
        [SerializeField] private StatisticHandler _handler;
        [SerializeField] private Currency.SoftCurrency _softCurrency;
        [SerializeField] private Currency.HardCurrency _hardCurrency;
        [SerializeField] private Hiddenobjects.HidenObjectMediator _hidenObject;
        [SerializeField] private Player _player;
        [SerializeField] private Field _field;
        [SerializeField] private UpgradeSystem.UpgradeHandler _upgradeHandler;
        [SerializeField] private Inventory.PlayerInventory _inventory;
        [SerializeField] private GameTime.GameTimer _gameTimer;

        private void OnEnable()
        {
            // The handler is enabled before any subscription, so it is active by the time the
            // first event arrives.
            _handler.Enable();
            _softCurrency.Added += OnSoftCurrencyAdded;
            _hardCurrency.Added += OnHardCurrencyAdded;
            _hidenObject.Missed += OnPigMissed;
            _hidenObject.Collected += OnPigCollected;
            _player.DamageTaken += OnDamageTaken;
            _player.Attacked += OnPlayerAttacked;
            _field.NewEnemySpawned += OnNewEnemySpawned;
            _upgradeHandler.Upgraded += OnUpgraded;
            _inventory.ItemAdded += OnItemAdded;
            _inventory.ItemBreaked += OnItemBreaked;
            _gameTimer.Ticked += OnTicked;
        }

        private void OnDisable()
        {
            _handler.Disable();
            _softCurrency.Added -= OnSoftCurrencyAdded;
            _hardCurrency.Added -= OnHardCurrencyAdded;
            _hidenObject.Missed -= OnPigMissed;
            _hidenObject.Collected -= OnPigCollected;
            _player.DamageTaken -= OnDamageTaken;
            _player.Attacked -= OnPlayerAttacked;
            _field.NewEnemySpawned -= OnNewEnemySpawned;
            _upgradeHandler.Upgraded -= OnUpgraded;
            _inventory.ItemAdded -= OnItemAdded;
            _inventory.ItemBreaked -= OnItemBreaked;
            _gameTimer.Ticked -= OnTicked;
        }

        private void OnSoftCurrencyAdded(BreakInfinity.BigDouble value)
        {
            // The amount is added as given, so this counter sums the gold gained, not the number
            // of gains.
            _handler.Add(StatisticElements.Gold, value);
        }

        private void OnHardCurrencyAdded(BreakInfinity.BigDouble value)
        {
            _handler.Add(StatisticElements.Crystals, value);
        }

        private void OnPigCollected()
        {
            // Event counters such as this one add 1 per occurrence.
            _handler.Add(StatisticElements.PigsCatched, 1);
        }

        private void OnPigMissed()
        {
            _handler.Add(StatisticElements.PigsMissed, 1);
        }

        private void OnDamageTaken(BreakInfinity.BigDouble damage)
        {
            _handler.Add(StatisticElements.DamageTaken,damage);
        }

        private void OnPlayerAttacked()
        {
            _handler.Add(StatisticElements.Hits, 1);
        }

        /// <summary>
        /// No enemy reference is kept here; the handlers stay on each enemy until its Died event.
        /// </summary>
        private void OnNewEnemySpawned(Enemy enemy)
        {
            enemy.Died += OnEnemyDied;
            enemy.DamageTaken += OnEnemyDamageTaken;
        }

        /// <summary>
        /// Counts the kill, then unhooks this enemy so it adds nothing more.
        /// </summary>
        private void OnEnemyDied(Enemy enemy)
        {
            _handler.Add(StatisticElements.Kills, 1);
            enemy.Died -= OnEnemyDied;
            enemy.DamageTaken -= OnEnemyDamageTaken;
        }

        private void OnEnemyDamageTaken(BreakInfinity.BigDouble damage)
        {
            // Sums the raw damage amounts each tracked enemy reports.
            _handler.Add(StatisticElements.DamageDealed, damage);
        }

        private void OnUpgraded()
        {
            _handler.Add(StatisticElements.UpgradesAmount, 1);
        }

        private void OnItemBreaked()
        {
            _handler.Add(StatisticElements.ItemsDestroyed, 1);
        }

        private void OnItemAdded()
        {
            _handler.Add(StatisticElements.ItemsFindet, 1);
        }
        
        private void OnTicked()
        {
            
            // Adds one per Ticked event, so the Time counter's unit is whatever interval the timer
            // ticks at.
            _handler.Add(StatisticElements.Time, 1);
        }

        /// <summary>
        /// Save data comes entirely from the handler; this class holds no counters of its own.
        /// </summary>
        public StatisticSaveData Save()
        {
            return _handler.Save();
        }

        public void Load(StatisticSaveData save)
        {
            _handler.Load(save);
        }
    }
}
