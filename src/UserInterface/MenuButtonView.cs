/*
 * Colors a menu button's label by pointer state, using ColorList entry 0 for normal, 1 for hovered
 * and 2 for pressed. The list therefore needs at least three colors.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UserInterface
{
    public class MenuButtonView : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField] private TMP_Text _text;
        [SerializeField] private ColorList _colors;

        public void OnPointerDown(PointerEventData eventData)
        {
            _text.color = _colors[2];
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            _text.color = _colors[1];
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            _text.color = _colors[0];
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // A release elsewhere leaves the color that OnPointerExit set. Only a release over
            // this object returns the label to the hovered color.
            if (eventData.pointerCurrentRaycast.gameObject != gameObject)
            {
                return;
            }
            _text.color = _colors[1];
        }
    }
}
