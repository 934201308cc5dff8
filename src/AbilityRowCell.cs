/*
 * A row slot that accepts only ability tiles. On a drop it takes the tile through the base Set and
 * raises Droped with itself and the ability's Id.
 */
using UnityEngine;
using UnityEngine.Events;

public sealed class AbilityRowCell : BaseDrop
{
    public event UnityAction<BaseDrop, int> Droped;

    public override bool CanDrop(DragAndDrop dragAndDrop)
    {
        if(dragAndDrop.TryGetComponent(out AbilityCell _))
        {
            return true;
        }
        return false;
    }

    public override void Set(DragAndDrop dragAndDrop)
    {
        if(dragAndDrop.TryGetComponent(out AbilityCell cell))
        {
            base.Set(dragAndDrop);
            Droped?.Invoke(this, cell.Ability.Id);
        }
    }
}
