/*
 * Condition asset that never reports the skill as available, so the controller keeps its view
 * hidden.
 */
using UnityEngine;

namespace SkillSystem
{
    [CreateAssetMenu(fileName = "SkillDisableCondition",menuName = "ScriptableObject / Skills / Conditions / SkillDisableCondition")]
    public sealed class SkillDisableCondition : SkillCondition
    {
        public override bool IsAwailiable(ISkillHandler skillHandler)
        {
            return false;
        }
    }
}
