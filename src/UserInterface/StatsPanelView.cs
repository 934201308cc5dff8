/*
 * Shows the player's damage range, armor, crit chance and crit multiplier, rewriting all four
 * labels on each StatsChanged. Nothing is written on enable, so the labels stay as they are until
 * the first change.
 */
using TMPro;
using UnityEngine;

namespace UserInterface
{
    public sealed class StatsPanelView : MonoBehaviour
    {
        [Header("Components")]
        [SerializeField] private Player _player;

        [Header("UI")]
        [SerializeField] private TMP_Text _damageText;    
        [SerializeField] private TMP_Text _armorText;    
        [SerializeField] private TMP_Text _critChanceText;   
        [SerializeField] private TMP_Text _critValueText;   

        private void OnEnable()
        {
            _player.StatsChanged += OnStatsChanged;
        }

        private void OnDisable()
        {
            _player.StatsChanged -= OnStatsChanged;
        }

        private void OnStatsChanged()
        {
            // Damage uses the values' own ToString, while the other three stats go through
            // NumberFormatter.
            _damageText.text = $"{_player.MinDamage} - {_player.MaxDamage}";
            _armorText.text = NumberFormatter.Format(_player.Armor);
            _critChanceText.text = NumberFormatter.Format(_player.CritChance);
            _critValueText.text = NumberFormatter.Format(_player.CritMultiplier);
        }

    }

}
