/*
 * Connects gameplay events to sound and screen effects. OnEnable subscribes to events from the
 * player, the currencies, the chest, the field and the inventory, and OnDisable removes the same
 * handlers. Each handler forwards to one or two effect components. Player damage plays the hurt
 * overlay and a sound, and player death fades the panel in. Coin changes, chest clicks and
 * upgrades each play their own SFXPlayer. Enemies are handled one instance at a time: when the
 * field spawns one, its damage and death events are hooked, and its death unhooks both.
 */
using BreakInfinity;
using Currency;
using UnityEngine;
using UnityEngine.Events;

namespace FX
{
    public class FXMediator : MonoBehaviour
    {
        [Header("Components")]
        [SerializeField] private Player _player;
        [SerializeField] private SoftCurrency _softCurrency;
        [SerializeField] private CraftCrystals _craftCrystals;
        [SerializeField] private Chest _chest;
        [SerializeField] private Field _field;

        [SerializeField] private Inventory.PlayerInventory _inventory;

        [Header("Effects")]
        [SerializeField] private RenderFicherController _hurtFX;
        [SerializeField] private FadePanel _fade;

        [SerializeField] private SFXPlayer _coinsPlayer;
        [SerializeField] private SFXPlayer _chestPlayer;
        [SerializeField] private SFXPlayer _damagePlayer;
        [SerializeField] private SFXPlayer _damageEnemy;
        [SerializeField] private SFXPlayer _blackSmith;

        /// <summary>
        /// Handlers for individual enemies are not added here; OnNewEnemySpawned adds them each
        /// time an enemy spawns.
        /// </summary>
        private void OnEnable()
        {
            _player.DamageTaken += OnDamageTaken;
            _player.Died += OnPlayerDied;

            _softCurrency.ValueChanges += OnSoftCurrencyValueChanges;
            _craftCrystals.ValueChanges += OnCraftCrystalsValueChanges;
            
            _chest.Clicked += OnChestClicked;
            _field.NewEnemySpawned += OnNewEnemySpawned;

            _inventory.Upgraded += OnUpgraded;
            _inventory.NotEnoughShards += OnNotEnoughShards;
        }

        private void OnDisable()
        {
            _player.DamageTaken -= OnDamageTaken;
            _player.Died -= OnPlayerDied;

            _softCurrency.ValueChanges -= OnSoftCurrencyValueChanges;
            _craftCrystals.ValueChanges -= OnCraftCrystalsValueChanges;

            _chest.Clicked -= OnChestClicked;
            _field.NewEnemySpawned -= OnNewEnemySpawned;
            _inventory.Upgraded -= OnUpgraded;
            _inventory.NotEnoughShards -= OnNotEnoughShards;
        }

        private void OnDamageTaken(BigDouble damage)
        {
            _hurtFX.Hurt();
            _damagePlayer.Play();
        }

        private void OnChestClicked()
        {
            _chestPlayer.Play();
        }

        private void OnSoftCurrencyValueChanges(BigDouble value)
        {
            _coinsPlayer.Play();
        }

        private void OnCraftCrystalsValueChanges(BigDouble value)
        {
        }

        /// <summary>
        /// Each spawned enemy gets its own pair of subscriptions, and they stay until that enemy
        /// raises Died.
        /// </summary>
        private void OnNewEnemySpawned(Enemy enemy)
        {
            enemy.DamageTaken += OnEnemyDamageTaken;
            enemy.Died += OnEnemyDied;
        }

        /// <summary>
        /// Removing both handlers here means an enemy that has died no longer calls back into the
        /// mediator.
        /// </summary>
        private void OnEnemyDied(Enemy enemy)
        {
            enemy.DamageTaken -= OnEnemyDamageTaken;
            enemy.Died -= OnEnemyDied;
        }

        /// <summary>
        /// Every hooked enemy shares this handler, so a hit on any enemy plays the same damage
        /// source.
        /// </summary>
        private void OnEnemyDamageTaken(BigDouble damage)
        {
            _damageEnemy.Play();
        }

        private void OnPlayerDied()
        {
            _fade.FadeIn();
        }

        private void OnNotEnoughShards()
        {
        }

        private void OnUpgraded()
        {
            _blackSmith.Play();
        }
    }
}
