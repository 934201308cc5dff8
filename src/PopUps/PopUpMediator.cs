/*
 * Turns game events into floating pop-up messages through the spawner. Currency gains appear at
 * fixed UI anchors, while damage numbers and shortage warnings appear at the mouse cursor's world
 * position. It subscribes to currency, upgrade, field and inventory events while enabled. It
 * follows one enemy at a time, hooking that enemy's damage and death events when the field spawns
 * it and unhooking them when it dies or this component is disabled.
 */
using Currency;
using UnityEngine;
using UnityEngine.EventSystems;
using UpgradeSystem;

namespace PopUps
{
    public sealed class PopUpMediator : MonoBehaviour
    {
        [SerializeField] private PopUpSpawner _spawner;

        [Header("References")]
        [SerializeField] private SoftCurrency _softCurrency;
        [SerializeField] private HardCurrency _hardCurrency;
        [SerializeField] private UpgradeHandler _upgradeHandler;
        [SerializeField] private Field _field;
        [SerializeField] private Inventory.PlayerInventory _inventory;

        [Header("Points")]
        [SerializeField] private RectTransform _goldSpawnPoint;
        [SerializeField] private RectTransform _runesSpawnPoints;

        /// <summary>
        /// The enemy whose events are hooked; null when none has spawned since the last death or
        /// disable.
        /// </summary>
        private Enemy _enemy;

        private void OnEnable()
        {
            _softCurrency.Added += OnSoftCurrencyAdded;
            _hardCurrency.Added += OnHardCurrencyAdded;
            _upgradeHandler.NotEnoughGold += OnNotEnoughGold;
            _field.NewEnemySpawned += OnNewEnemySpawned;
            _inventory.NotEnoughShards += OnNotEnoughShards;
        }

        private void OnDisable()
        {
            _softCurrency.Added -= OnSoftCurrencyAdded;
            _hardCurrency.Added -= OnHardCurrencyAdded;
            _upgradeHandler.NotEnoughGold -= OnNotEnoughGold;
            _field.NewEnemySpawned -= OnNewEnemySpawned;
            _inventory.NotEnoughShards -= OnNotEnoughShards;
            
            // Enemy handlers are attached outside OnEnable, so they are released here too; when no
            // enemy is tracked, OnEnemyDied returns early on null.
            OnEnemyDied(_enemy);
        }

        private void OnNotEnoughShards()
        {
            string msg = "Not Enough Shards";
            _spawner.Spawn(Camera.main.ScreenToWorldPoint(Input.mousePosition),msg);
        }

        private void OnNewEnemySpawned(Enemy enemy)
        {
            _enemy = enemy;
            // Only the newest enemy is kept in _enemy, and OnEnemyDied removes both of these
            // handlers.
            enemy.Died += OnEnemyDied;
            enemy.DamageTaken += OnDamageTaken;
        }

        private void OnDamageTaken(BreakInfinity.BigDouble damage)
        {
            var msg = NumberFormatter.Format(damage);
            // A random offset inside a unit circle spreads repeated hits around the cursor; the
            // cast to Vector3 leaves z at zero.
            var point = (Vector3) Random.insideUnitCircle;
            _spawner.Spawn(Camera.main.ScreenToWorldPoint(Input.mousePosition)+ point, msg);
        }

        private void OnEnemyDied(Enemy enemy)
        {
            if (enemy == null)
            { 
                return;
            }

            enemy.Died -= OnEnemyDied;
            enemy.DamageTaken -= OnDamageTaken;

            // Clearing the reference keeps a later disable from unsubscribing again from an enemy
            // that already died.
            _enemy = null;
        }

        private void OnNotEnoughGold()
        {
            string msg = "Not Enough Gold";
            _spawner.Spawn(Camera.main.ScreenToWorldPoint(Input.mousePosition), msg);
        }

        private void OnSoftCurrencyAdded(BreakInfinity.BigDouble value)
        {
            string msg = "+ " + NumberFormatter.Format(value);
            // Uses the anchor's world position rather than the cursor, with the formatted amount
            // prefixed by "+ ".
            _spawner.Spawn(_goldSpawnPoint.position, msg);
        }

        private void OnHardCurrencyAdded(BreakInfinity.BigDouble value)
        {
            string msg = "+ " + NumberFormatter.Format(value);

            _spawner.Spawn(_runesSpawnPoints.position, msg); 
        }
    }
}
