/*
 * Mirrors the restart button's hold progress in an Image's fill amount. The image fills while the
 * button is held and empties when the hold is released early.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UserInterface
{
    public sealed class RestartButtonView : MonoBehaviour
    {
        [SerializeField] private RestartButton _restartButton;
        [SerializeField] private Image _image;

        private void OnEnable()
        {
            _restartButton.ValueChanged += OnValueChanged;
        }

        private void OnDisable()
        {
            _restartButton.ValueChanged -= OnValueChanged;
        }

        private void OnValueChanged(float value)
        {
            _image.fillAmount = value;
        }
    }
}
