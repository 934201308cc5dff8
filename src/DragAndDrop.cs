/*
 * Lets a UI item be dragged between drop slots. Starting a drag lifts the item onto the canvas and
 * clears the slot under the pointer. Ending the drag over a slot that accepts the item places it
 * there; otherwise the item goes back to its hand.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public sealed class DragAndDrop : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    [SerializeField] private RectTransform _canvas;
    [SerializeField] private DropHand _hand;

    public event UnityAction<BaseDrop> DropStarted;
    public event UnityAction<BaseDrop> Droped;

    public void Init(RectTransform canvas, DropHand hand)
    {
        _canvas = canvas;
        _hand = hand;
    }


    public void OnBeginDrag(PointerEventData eventData)
    {
        transform.SetParent(_canvas);
        // The slot under the pointer when the drag starts is the one being left, so it is told to
        // forget this item.
        if(EventSystem.current.TryGetFirstComponentOverPointer(eventData, out BaseDrop drop))
        {
            DropStarted?.Invoke(drop);
            drop.Clear();
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // The cast to Vector2 drops the camera's z, which puts the item at z zero.
        transform.position = (Vector2)Camera.main.ScreenToWorldPoint(eventData.position);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if(EventSystem.current.TryGetFirstComponentOverPointer(eventData, out BaseDrop drop))
        {
            if (drop.CanDrop(this))
            {
                drop.Set(this);
                Droped?.Invoke(drop);
                return;
            }
        }
        ReturnToHand();
    }

    public void ReturnToHand()
    {
        Place(_hand.transform);
        _hand.OnReturn();
    }

    public void Place(Transform newParent)
    {
        transform.SetParent(newParent);
        transform.localPosition = Vector3.zero;
    }
}
