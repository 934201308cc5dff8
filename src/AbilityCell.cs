/*
 * A draggable ability tile that reports pointer hover. Entering raises Entered with its ability so
 * a listener can show the description, and leaving raises Exited. Row slots read its Ability when
 * it is dropped on them.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

[RequireComponent(typeof(DragAndDrop))]
public sealed class AbilityCell : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] private Ability _ability;
    public Ability Ability => _ability;

    public event UnityAction<Ability> Entered;
    public event UnityAction Exited;

    private DragAndDrop _dragAndDrop;

    private void Awake()
    {
        _dragAndDrop = GetComponent<DragAndDrop>();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Entered?.Invoke(_ability);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Exited?.Invoke();
    }
}
