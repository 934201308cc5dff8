/*
 * Hint panel that fills in when the pointer enters any inventory cell and clears when it leaves.
 * It listens to InventoryCell's static events, so one panel serves every cell without holding
 * references to them. It shows the item's name, next upgrade cost and total cost, plus each stat's
 * current and next-level value.
 */
using Inventory.IncrementalStrategies;
using TMPro;
using UnityEngine;

namespace Inventory
{
    public sealed class ItemHint : MonoBehaviour
    {
        [SerializeField] private TMP_Text _nameText;
        [SerializeField] private TMP_Text _valueText;
        [SerializeField] private TMP_Text _upgrafeCostText;
        [SerializeField] private TMP_Text _descriptionText;

        private void OnEnable()
        {
            InventoryCell.PointerEntered += OnInventoryCellPointerEntered;
            InventoryCell.PointerExited += OnInventoryCellPointerExited;
        }

        private void OnDisable()
        {
            InventoryCell.PointerEntered -= OnInventoryCellPointerEntered;
            InventoryCell.PointerExited -= OnInventoryCellPointerExited;
        }

        private void OnInventoryCellPointerExited()
        {
            _nameText.text = string.Empty;
            _descriptionText.text = string.Empty;
            _valueText.text = string.Empty;
            _upgrafeCostText.text = string.Empty;
        }

        private void OnInventoryCellPointerEntered(Item item)
        {
            string stats = GetOptionsText(item);

            _nameText.text = item.ItemData.Name;
            _upgrafeCostText.text = item.UpgradeCost.ToString();
            // This field shows TotalCost, which is the number of crystals a break would refund.
            _valueText.text = item.TotalCost.ToString();
            _descriptionText.text = stats;
        }

        /// <summary>
        /// Each stat becomes "Type : current -&gt; next " in turn; for a level 2 item with a linear
        /// stat of base 3, the values before formatting are 6 and 9.
        /// </summary>
        private static string GetOptionsText(Item item)
        {
            var text = string.Empty;

            foreach (var option in item.ItemData.Stats)
            {
                text += $"{option.StatType} : {NumberFormatter.Format(option.GetValue(item.Level))} -> {NumberFormatter.Format(option.GetValue(item.Level + 1))} ";
            }

            return text;
        }
    }
}
