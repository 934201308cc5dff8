/*
 * Rebuilds every item cell whenever the storage changes or an item is upgraded. Each rebuild
 * destroys the old cells and spawns one cell per stored item. Equipped items go under the drop
 * slot for their type and the rest go under the content area. Each equipped cell is also
 * registered with its drop.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Inventory
{
    public sealed class PlayerInventoryView : MonoBehaviour
    {
        private readonly List<InventoryCell> _cells = new List<InventoryCell>();

        [SerializeField] private InventoryCell _cellTemplate;
        [SerializeField] private DropHand _content;
        [SerializeField] private PlayerInventory _inventory;
        [SerializeField] private RectTransform _canvas;
        [SerializeField] private InventoryDrop[] _drops;

        private void OnEnable()
        {
            _inventory.Storage.Changed += OnChanged;
            _inventory.Upgraded += OnUpgraded;
        }

        private void OnUpgraded()
        {
            // An upgrade changes a level without touching the storage, so it forces the same full
            // rebuild to refresh the level text.
            OnChanged(null);
        }

        private void OnDisable()
        {
            _inventory.Storage.Changed -= OnChanged;
            _inventory.Upgraded -= OnUpgraded;
        }

        private void OnChanged(Item changedItem)
        {
            foreach (var cell in _cells)
            {
                Destroy(cell.gameObject);
            }

            _cells.Clear();

            foreach (var item in _inventory.Storage.Items)
            {
                // Placement depends on the slot holding this exact item reference.
                bool used = _inventory.CompareItemInCell(item);

                Transform parent = used ? _drops[(int)item.ItemData.Type].transform : _content.transform;

                var instance = Instantiate(_cellTemplate, parent);

                // Puts the new cell at its parent's origin.
                instance.transform.localPosition = Vector2.zero;
                
                // The content area is also passed as the DropHand for dragging.
                instance.Init(item, _inventory, _canvas, _content);
                _cells.Add(instance);

                if (used)
                { 
                    var drag = instance.GetComponent<DragAndDrop>();

                    // Tells the drop which drag object it now holds.
                    _drops[(int)item.ItemData.Type].Set(drag);
                }
            }
        }
    }
}
