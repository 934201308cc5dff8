/*
 * Combines two conditions with logical OR, so the upgrade is available when either one holds.
 */
using UnityEngine;

namespace UpgradeSystem.Conditions
{
    [CreateAssetMenu(fileName = "OrUpgradeCondition", menuName = "ScriptableObject / Upgrades / Conditions / OrUpgradeCondition")]
    public sealed class OrUpgradeCondition : UpgradeConditionBase
    {
        [SerializeField] private UpgradeConditionBase _first;
        [SerializeField] private UpgradeConditionBase _second;

        public override bool IsAwailiable(IUpgradeHandler upgradeHandler)
        {
            // This short-circuits, so _second is not evaluated when _first already reports the
            // upgrade available.
            return _first.IsAwailiable(upgradeHandler) || _second.IsAwailiable(upgradeHandler);
        }
    }
}
