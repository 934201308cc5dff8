/*
 * Condition asset that always reports the skill as available, for skills without an unlock
 * requirement.
 */
using UnityEngine;

namespace SkillSystem
{
    [CreateAssetMenu(fileName = "SkillDefoultCondition",menuName = "ScriptableObject / Skills / Conditions / SkillDefoultCondition")]
    public sealed class SkillDefoultCondition : SkillCondition
    {
        public override bool IsAwailiable(ISkillHandler skillHandler)
        {
            return true;
        }
    }
}
