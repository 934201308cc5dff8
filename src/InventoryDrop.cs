/*
 * An inventory slot that accepts only inventory cells whose item type matches the slot's
 * configured type.
 */
using Inventory;
using UnityEngine;

public sealed class InventoryDrop : BaseDrop
{
    [SerializeField] private ItemType _itemType;

    public override bool CanDrop(DragAndDrop dragAndDrop)
    {
        if (dragAndDrop.TryGetComponent(out InventoryCell cell) && cell.Item.ItemData.Type == _itemType)
        {
            return true;
        }
        return false;
    }
}
