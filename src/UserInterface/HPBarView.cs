/*
 * Shows the player's HP as a slider fill and an "hp / max" label, updated on each HPChanged.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UserInterface
{
    public sealed class HPBarView : MonoBehaviour
    {
        [SerializeField] private TMP_Text _text;
        [SerializeField] private Slider _slider;
        [SerializeField] private Player _player;

        private void OnEnable()
        {
            _player.HPChanged += OnHPChanged;
        }

        private void OnDisable()
        {
            _player.HPChanged -= OnHPChanged;
        }

        private void OnHPChanged(BreakInfinity.BigDouble hp, BreakInfinity.BigDouble max)
        {
            // Ratio of current to maximum HP, so 250 of 1000 gives 0.25. When the ratio is NaN,
            // both the slider and the label keep their last values.
            float value = (float)(hp / max).ToDouble();

            if (float.IsNaN(value)) return;

            _slider.value = value;
            _text.text = $"{NumberFormatter.Format(hp)} / {NumberFormatter.Format(max)}";
        }
    }
}
