/*
 * Shows the current level number, such as "Level: 3". The text is set only when a new level
 * starts, so until then it stays as authored in the scene.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UserInterface
{
    public sealed class LevelView : MonoBehaviour
    {
        [SerializeField] private Field _field;
        [SerializeField] private TMP_Text _text;

        private void OnEnable()
        {
            _field.NextLevelStarted += OnNextLevelStarted;
        }

        private void OnDisable()
        {
            _field.NextLevelStarted -= OnNextLevelStarted;
        }

        private void OnNextLevelStarted(int level)
        {
            _text.text = $"Level: {level}";
        }
    }
}
