/*
 * Abstract asset base that decides whether a skill is available, given the skill handler.
 */
using UnityEngine;

namespace SkillSystem
{
    public abstract class SkillCondition : ScriptableObject
    {
        public abstract bool IsAwailiable(ISkillHandler skillHandler);
    }
}
