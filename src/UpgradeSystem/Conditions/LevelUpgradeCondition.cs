/*
 * Makes an upgrade available once another named upgrade reaches a minimum level.
 */
using UnityEngine;

namespace UpgradeSystem.Conditions
{
    [CreateAssetMenu(fileName = "LevelUpgradeCondition", menuName = "ScriptableObject / Upgrades / Conditions / LevelUpgradeCondition")]
    public sealed class LevelUpgradeCondition : UpgradeConditionBase
    {
        [SerializeField] private UpgradesNames _upgradesName;
        [SerializeField] private int _level;

        public override bool IsAwailiable(IUpgradeHandler upgradeHandler)
        {
            // The check is inclusive: with _level 5, level 5 passes and level 4 fails. The name
            // indexes the handler's controller array.
            return upgradeHandler[_upgradesName].Upgrade.Level >= _level;
        }
    }
}
