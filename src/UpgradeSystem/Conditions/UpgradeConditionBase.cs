/*
 * Base asset for rules that decide, given the upgrade handler, whether an upgrade is available.
 */
using UnityEngine;

namespace UpgradeSystem.Conditions
{
    public abstract class UpgradeConditionBase : ScriptableObject
    {
        public abstract bool IsAwailiable(IUpgradeHandler upgradeHandler);
    }
}
