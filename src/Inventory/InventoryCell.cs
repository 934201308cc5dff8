/*
 * UI cell for one inventory item that links drag-and-drop and pointer events to the
 * PlayerInventory. Init stores the item and the inventory, sets up dragging and raises Inited for
 * the view. Starting a drag clears the equipped slot for the item's type, and a drop puts the item
 * back into that slot. Hovering raises instance events for this cell's view and static events that
 * any listener can receive without holding a reference to the cell.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Inventory
{
    [RequireComponent(typeof(DragAndDrop))]
    public sealed class InventoryCell : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        [field: SerializeField] public Item Item { get; private set; }

        [SerializeField] private PlayerInventory _inventory;
        [SerializeField] private DragAndDrop _dragAndDrop;

        public event UnityAction Entered;
        public event UnityAction Exited;

        /// <summary>
        /// These events are static, so every cell raises them to the same set of subscribers, and a
        /// subscriber stays attached until it removes itself.
        /// </summary>
        public static event UnityAction<Item> PointerEntered;
        public static event UnityAction PointerExited;
        public event UnityAction<Item> Inited;

        public void Init(Item item, PlayerInventory inventory, RectTransform canvas, DropHand hand)
        {
            Item = item;
            _inventory = inventory;

            _dragAndDrop.Init(canvas, hand);

            Inited?.Invoke(this.Item);
        }

        private void Start()
        {
            _dragAndDrop.Droped += OnDroped;
            _dragAndDrop.DropStarted += OnDropStarted;
        }

        private void OnDropStarted(BaseDrop drop)
        {
            // Passing null empties the slot, and the recalculation drops this item's stats while
            // it is being dragged.
            _inventory.SetItemInCell(null, this.Item.ItemData.Type);
        }

        private void OnDroped(BaseDrop drop)
        {
            _inventory.SetItemInCell(this.Item, Item.ItemData.Type);
        }

        /// <summary>
        /// The inventory refunds the item as crystals first, and only then is this cell's object
        /// destroyed.
        /// </summary>
        public void Break()
        {
            _inventory.Break(this.Item);
            Destroy(gameObject);
        }

        public void TryUpgrade()
        {
            _inventory.Upgrade(this.Item);
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            Entered?.Invoke();
            PointerEntered?.Invoke(Item);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            Exited?.Invoke();
            PointerExited?.Invoke();
        }
    }
}
