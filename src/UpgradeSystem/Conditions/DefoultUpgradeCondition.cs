/*
 * Condition that always reports an upgrade as available, so an UpgradeController using it always
 * shows its view.
 */
using UnityEngine;

namespace UpgradeSystem.Conditions
{
    [CreateAssetMenu(fileName = "DefoultUpgradeCondition", menuName = "ScriptableObject / Upgrades / Conditions / DefoultUpgradeCondition")]
    public sealed class DefoultUpgradeCondition : UpgradeConditionBase
    {
        public override bool IsAwailiable(IUpgradeHandler upgradeHandler)
        {
            return true;
        }
    }
}
