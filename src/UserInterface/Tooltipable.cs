/*
 * Shows a tooltip object while the pointer is over this UI element and hides it when the pointer
 * leaves.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UserInterface
{
    public sealed class Tooltipable : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        [SerializeField] private GameObject _toolTip;

        public void OnPointerEnter(PointerEventData eventData)
        {
            _toolTip.SetActive(true);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            _toolTip.SetActive(false);
        }
    }
}
