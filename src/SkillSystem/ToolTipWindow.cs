/*
 * Skill tooltip panel filled from a controller's skill: level out of max, next cost, value change,
 * name and description, then shown; Hide deactivates it.
 */
using TMPro;
using UnityEngine;

namespace SkillSystem
{
    public sealed class ToolTipWindow : MonoBehaviour
    {
        [SerializeField] private TMP_Text _nameText;
        [SerializeField] private TMP_Text _discriptionText;
        [SerializeField] private TMP_Text _levelText;
        [SerializeField] private TMP_Text _costText;
        [SerializeField] private TMP_Text _valueText;

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Show(ISkillController controller)
        {
            int level = controller.Skill.Level;
            SkillData data = controller.Skill.Data;
            
            _levelText.text = $"{level} / {data.MaxLevel}";
            // At or past max level there is no next cost, so "MAX" is shown instead of indexing
            // Costs.
            _costText.text = controller.Skill.Level >= controller.Skill.Data.MaxLevel ?  "MAX" : data.GetCost(level).ToString();
            
            // A stored value of -1 leaves the value line blank.
            if (data.GetValue(controller.Skill.Level) != -1)
            {
                // Below max it shows the current and next values; for example, level 2 with Values
                // {1, 2, 4, 8} gives "4 -> 8". At max it shows only the current value.
                _valueText.text = controller.Skill.Level < controller.Skill.Data.MaxLevel ?
                    $"{data.GetValue(controller.Skill.Level)} -> {data.GetValue(controller.Skill.Level+1)}" :
                    $"{data.GetValue(controller.Skill.Level)}";
            } 
            else
            {
                _valueText.text = string.Empty;
            }
            
            _nameText.text = controller.Skill.Data.Name;
            _discriptionText.text = controller.Skill.Data.Descripion;
            gameObject.SetActive(true);
        }
    }
}
