/*
 * Manages hidden buttons that can appear during a turn. At the start of a turn, if none is
 * visible, one random button is shown with a 5% chance. Collecting hides all buttons and raises
 * Collected. If a button is still visible when the turn ends, Missed is raised and all buttons are
 * hidden.
 */
using UnityEngine;
using UnityEngine.Events;
using Random = UnityEngine.Random;

namespace Hiddenobjects
{
    [System.Serializable]
    public sealed class GhostPigCounter
    {
        [SerializeField] private GameObject[] _buttons;

        public event UnityAction Missed;
        public event UnityAction Collected;

        public void Collect()
        {
            HideAll();
            Add();
        }

        private void Add()
        {
            Collected?.Invoke();
        }

        private void HideAll()
        {
            foreach (var btn in _buttons)
            {
                btn.SetActive(false);
            }
        }

        private bool IsAnyVisible()
        {
            foreach (var btn in _buttons)
            {
                if(btn.activeSelf) return true;
            }

            return false;
        }

        public void OnTurnStarted()
        {
            const float Chance = 0.05f;

            // Random.value lies in [0, 1], so the test passes about one time in twenty; no new
            // button appears while one is already showing.
            if(!IsAnyVisible() && Random.value <= Chance)
            {
                // The int overload of Random.Range excludes its upper bound, so the index stays
                // between 0 and Length - 1.
                _buttons[Random.Range(0, _buttons.Length)].SetActive(true);
            }
        }

        public void OnTurnEndet()
        {
            if(IsAnyVisible())
            {
                Missed?.Invoke();
                HideAll();
            }
        }
    }
}
