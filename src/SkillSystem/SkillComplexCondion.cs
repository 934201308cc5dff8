/*
 * Condition asset that is true only when every listed sub-condition is true, stopping at the first
 * false one; an empty list counts as true.
 */
using UnityEngine;

namespace SkillSystem
{
    [CreateAssetMenu(fileName = "SkillComplexCondion",menuName = "ScriptableObject / Skills / Conditions / SkillComplexCondion")]
    public sealed class SkillComplexCondion : SkillCondition
    {
        /// <summary>
        /// The array holds any SkillCondition, including other complex conditions, so checks can
        /// nest.
        /// </summary>
        [SerializeField] private SkillCondition[] _conditions;
        
        public override bool IsAwailiable(ISkillHandler skillHandler)
        {
            foreach (var condition in _conditions)
            {
                if (!condition.IsAwailiable(skillHandler))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
