/*
 * Condition that never reports an upgrade as available, so an UpgradeController using it keeps its
 * view hidden.
 */
using UnityEngine;

namespace UpgradeSystem.Conditions
{
    [CreateAssetMenu(fileName = "DisableUpgradeCondition", menuName = "ScriptableObject / Upgrades / Conditions / DisableUpgradeCondition")]
    public sealed class DisableUpgradeCondition : UpgradeConditionBase
    {
        public override bool IsAwailiable(IUpgradeHandler upgradeHandler)
        {
            return false;
        }
    }
}
