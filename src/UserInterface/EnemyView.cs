/*
 * Shows the sprite, armor and current HP of the most recently spawned enemy. Each spawn subscribes
 * to that enemy's HP and death events, and its death removes both handlers. Sprite and armor are
 * set only once per spawn.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UserInterface
{
    public sealed class EnemyView : MonoBehaviour
    {
        [SerializeField] private Field _field;
        [SerializeField] private TMP_Text _HPText;
        [SerializeField] private TMP_Text _armorText;
        [SerializeField] private Image _image;
        
        private Enemy _enemy;

        private void OnEnable()
        {
            _field.NewEnemySpawned += OnNewEnemySpawned;
        }

        private void OnDisable()
        {
            _field.NewEnemySpawned -= OnNewEnemySpawned;
        }

        private void OnNewEnemySpawned(Enemy enemy)
        {
            _image.sprite = enemy.Data.Sprite;
            enemy.Died += OnDied;
            // Must be assigned before the direct OnHPChanged call below, which reads _enemy.
            _enemy = enemy;
            enemy.HPChanged += OnHPChanged;
            _armorText.text = NumberFormatter.Format(enemy.Armor);
            OnHPChanged();
        }

        private void OnHPChanged()
        {
            _HPText.text = NumberFormatter.Format(_enemy.CurrentHP);
        }

        private void OnDied(Enemy enemy)
        {
            // Unsubscribes from the enemy passed in by the event itself, not from _enemy.
            enemy.Died -= OnDied;
            enemy.HPChanged -= OnHPChanged;
        }
    }
}
