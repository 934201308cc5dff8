/*
 * Counts play time and raises Ticked once for every sixty whole seconds. Both counters are saved
 * and loaded, so progress toward the next tick survives a reload.
 */
using SaveSystem;
using UnityEngine;
using UnityEngine.Events;

namespace GameTime
{
    public sealed class GameTimer : MonoBehaviour, ISaveable<GameTimerSaveData>
    {
        private int _seconds;
        private float _currentSecond;

        public event UnityAction Ticked;

        public void Load(GameTimerSaveData save)
        {
            _seconds = save.Seconds;
            _currentSecond = save.CurrentSecond;
        }

        public GameTimerSaveData Save() => new GameTimerSaveData() { Seconds = _seconds, CurrentSecond = _currentSecond };

        private void Update()
        {
            _currentSecond += Time.deltaTime;

            if (_currentSecond < 1) return;
            // Subtracting one instead of zeroing keeps the remainder: 0.98 + 0.05 gives 1.03,
            // which leaves 0.03 toward the next second. Only one second is carried per frame, so a
            // long frame is caught up over the frames that follow.
            _currentSecond--;
            _seconds++;

            if (_seconds < 60) return;
            _seconds -= 60;
            Ticked?.Invoke();
        }
    }
}
