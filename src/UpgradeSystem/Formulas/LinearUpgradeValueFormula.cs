/*
 * Computes an upgrade value that grows linearly with the upgrade's level.
 */
using UnityEngine;

namespace UpgradeSystem.Formulas
{
    [CreateAssetMenu(fileName = "LinearUpgradeValueFormula", menuName = "ScriptableObject / Upgrades / Value Formula / LinearUpgradeValueFormula")]
    public sealed class LinearUpgradeValueFormula : UpgradeValueFormula
    {
        [SerializeField] private float _modifier = 1;
        [SerializeField] private int _offset;

        public override BreakInfinity.BigDouble CalculateValue(int level)
        {
            // This is evaluated in float before conversion to BigDouble: modifier 1.5, offset 2
            // and level 4 give 4 × 1.5 + 2 = 8.
            return level * _modifier + _offset;
        }
    }
}
