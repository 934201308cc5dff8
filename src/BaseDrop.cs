/*
 * A slot that holds at most one dragged item. Set sends any current occupant back to its hand
 * before placing the new one, and Clear forgets the occupant and raises Cleared.
 */
using UnityEngine;
using UnityEngine.Events;

public abstract class BaseDrop : MonoBehaviour
{
    public event UnityAction<BaseDrop> Cleared;

    private DragAndDrop _drag;

    public abstract bool CanDrop(DragAndDrop dragAndDrop);

    public virtual void Set(DragAndDrop dragAndDrop)
    {
        if (_drag != null)
        {
            _drag.ReturnToHand();
        }
        _drag = dragAndDrop;
        dragAndDrop.Place(transform);
    }

    public void Clear()
    {
        _drag = null;
        Cleared?.Invoke(this);
    }
}
