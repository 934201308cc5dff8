/*
 * Displays an upgrade's level, cost and current-to-next value, for example "Level 3", "$50" and "7
 * > 9". The name and description labels are not written by this code.
 */
using TMPro;
using UnityEngine;
using UpgradeSystem;

namespace UserInterface
{
    public class UpgradeView : MonoBehaviour
    {
        [SerializeField] private TMP_Text _nameText;
        [SerializeField] private TMP_Text _descriptionText;
        [SerializeField] private TMP_Text _valueText;
        [SerializeField] private TMP_Text _costText;
        [SerializeField] private TMP_Text _levelText;

        public void OnValuesChanged(IUpgradeReadOnly upgrade)
        {
            _levelText.text = $"Level {upgrade.Level}";
            _costText.text = $"${upgrade.Cost}";
            _valueText.text = $"{upgrade.Value} > {upgrade.NextValue}";
        }
    }
}
