/*
 * Links the GhostPigCounter to the field: each enemy spawn starts a turn and each chest spawn ends
 * it. Results from the counter are raised again as this mediator's own events. A collect also adds
 * soft currency equal to the field level. Collect is the public entry point for the button.
 */
using Currency;
using UnityEngine;
using UnityEngine.Events;

namespace Hiddenobjects
{
    public sealed class HidenObjectMediator : MonoBehaviour
    {
        [SerializeField] private GhostPigCounter _counter;
        [SerializeField] private Field _field;
        [SerializeField] private SoftCurrency _softCurrency;

        public event UnityAction Collected;
        public event UnityAction Missed;

        private void OnEnable()
        {
            _field.NewEnemySpawned += OnNewEnemySpavned;
            _field.ChestSpawned += OnLevelComplited;
            _counter.Collected += OnCollected;
            _counter.Missed += OnMissed;
        }

        private void OnDisable()
        {
            _field.NewEnemySpawned -= OnNewEnemySpavned;
            _field.ChestSpawned -= OnLevelComplited;
            _counter.Collected -= OnCollected;
            _counter.Missed -= OnMissed;
        }

        private void OnMissed()
        {
            Missed?.Invoke();
            Debug.Log("Play Pig Sound");
        }

        private void OnCollected()
        {
            Collected?.Invoke();
            // The reward grows with the level: at field level 7, a collect adds 7 soft currency.
            _softCurrency.Add(_field.Level);
        }

        private void OnLevelComplited()
        {
            _counter.OnTurnEndet();
        }

        /// <summary>
        /// The spawned enemy is not read; the spawn only marks the start of a turn.
        /// </summary>
        private void OnNewEnemySpavned(Enemy enemy)
        {
            _counter.OnTurnStarted();
        }

        public void Collect() => _counter.Collect();
    }
}
