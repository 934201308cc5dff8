/*
 * UI element for one skill. It shows the shared tooltip for its controller on hover, hides it on
 * exit, tints its frame, toggles its own visibility and can re-enable its button. Init must be
 * called before the pointer first enters, because the tooltip reads from the stored controller.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SkillSystem
{
    public sealed class SkillView : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
    {
        [SerializeField] private ToolTipWindow _toolTip;
        [SerializeField] private Image _image;
        [SerializeField] private Image _frame;

        private ISkillController _data;
        [SerializeField] private Button _button;

        /// <summary>
        /// Stores the controller whose skill data the tooltip shows; SkillController.Init passes
        /// itself here.
        /// </summary>
        internal void Init(ISkillController data)
        {
            _data = data;
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            _toolTip.Show(_data);
        }
        
        public void OnPointerExit(PointerEventData eventData)
        {
            _toolTip.Hide();
        }

        /// <summary>
        /// Called after an upgrade; reopens the tooltip so it shows the new level, cost and values.
        /// </summary>
        internal void UpdateInfo()
        {
            _toolTip.Show(_data);
        }

        /// <summary>
        /// Matches SkillController's frame indices: 0 is yellow (max level), 1 is red (too
        /// expensive), and any other value is green.
        /// </summary>
        public void SetFrameColor(int i)
        {
            if (i == 0)
            {
                _frame.color = Color.yellow;
                return;
            }
            
            if (i == 1)
            {
                _frame.color = Color.red;
                return;
            }
            
            
            _frame.color = Color.green;
        }

        public void SetVisibility(bool isVisible)
        {
            // Deactivating the whole object also stops hover events on the hidden skill.
            gameObject.SetActive(isVisible);
        }

        public void EnableButton()
        {
            _button.interactable = true;
        }
    }
}
