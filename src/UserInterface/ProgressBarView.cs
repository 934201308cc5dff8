/*
 * Fills a slider with the fraction (level - enemiesLeft) / level each time the enemies-left count
 * changes.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UserInterface
{
    public sealed class ProgressBarView : MonoBehaviour
    {
        [SerializeField] private Field _field;
        [SerializeField] private Slider _bar;

        private void OnEnable()
        {
            _field.EnemiesLeftChanged += OnEnemiesLeftChanged;
        }

        private void OnDisable()
        {
            _field.EnemiesLeftChanged -= OnEnemiesLeftChanged;
        }

        private void OnEnemiesLeftChanged(int enemiesLeft, int level)
        {
            // Casting to float before dividing keeps the result from being truncated by integer
            // division: level 10 with 4 left gives 0.6.
            _bar.value = (float)(level - enemiesLeft) / level;
        }
    }
}
