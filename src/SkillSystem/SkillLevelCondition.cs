/*
 * Condition asset that requires another skill, found by its data's Id, to have reached at least a
 * set level.
 */
using UnityEngine;

namespace SkillSystem
{
    [CreateAssetMenu(fileName = "SkillLevelCondition",menuName = "ScriptableObject / Skills / Conditions / SkillLevelCondition")]
    public sealed class SkillLevelCondition : SkillCondition
    {
        [SerializeField] private int _level;
        [SerializeField] private SkillData _data;

        public override bool IsAwailiable(ISkillHandler skillHandler)
        {
           // The Id is used as an index into the handler's controller array, so each Id must equal
           // that skill's array position.
           return skillHandler[_data.Id].Skill.Level >= _level;
        }
        
    }
}
