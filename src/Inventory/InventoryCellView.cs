/*
 * Draws an InventoryCell: the item's name, level and icon, and a frame colored by tier. The break
 * and upgrade buttons are shown only while the pointer is over the cell. The view redraws on Start
 * from the cell's current item and again whenever the cell raises Inited.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UserInterface;

namespace Inventory
{
    public sealed class InventoryCellView : MonoBehaviour
    {
        [Header("Components")]
        [SerializeField] private InventoryCell _cell;
        [SerializeField] private ColorList _colorList;

        [Header("Buttons")]
        [SerializeField] private Button _breakButton;
        [SerializeField] private Button _upgradeButton;

        [Header("UI Elements")]
        [SerializeField] private TMP_Text _nameText;
        [SerializeField] private TMP_Text _levelText;

        [SerializeField] private Image _frame;
        [SerializeField] private Image _icon;

        private void OnEnable()
        {
            _cell.Entered += OnEntered;
            _cell.Exited += OnExited;
            _cell.Inited += OnInited;
        }

        private void Start()
        {
            // Covers a cell whose Init ran before this view subscribed in OnEnable, as well as a
            // cell set up in the scene.
            OnInited(_cell.Item);
        }

        private void OnDisable()
        {
            _cell.Entered -= OnEntered;
            _cell.Exited -= OnExited;
            _cell.Inited -= OnInited;
        }

        private void OnExited()
        {
            _breakButton.gameObject.SetActive(false);
            _upgradeButton.gameObject.SetActive(false);
        }

        private void OnEntered()
        {
            _breakButton.gameObject.SetActive(true);
            _upgradeButton.gameObject.SetActive(true);
        }

        private void OnInited(Item item)
        {
            _nameText.text = item.ItemData.Name;
            _levelText.text = item.Level.ToString();
            _icon.sprite = item.ItemData.Sprite;
            // Tiers start at 1 and the color list starts at 0, so tier 1 uses the first color.
            _frame.color = _colorList[item.ItemData.Tier - 1];
        }
    }
}
