/*
 * Combines several conditions with logical AND, so an upgrade is available only when every listed
 * condition reports it available.
 */
using UnityEngine;

namespace UpgradeSystem.Conditions
{
    [CreateAssetMenu(fileName = "ComplexUpgradeCondition", menuName = "ScriptableObject / Upgrades / Conditions / ComplexUpgradeCondition")]
    public sealed class ComplexUpgradeCondition : UpgradeConditionBase
    {
        [SerializeField] private UpgradeConditionBase[] _conditions;

        public override bool IsAwailiable(IUpgradeHandler upgradeHandler)
        {
            // Stops at the first failing condition. An empty array never enters the loop and
            // returns true.
            foreach (var condition in _conditions)
            {
                if (!condition.IsAwailiable(upgradeHandler))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
