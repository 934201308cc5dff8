/*
 * Base asset that maps an upgrade level to its value. Upgrade calls it for both the current level
 * and the next level.
 */
using UnityEngine;

namespace UpgradeSystem.Formulas
{
    public abstract class UpgradeValueFormula : ScriptableObject
    {
        public abstract BreakInfinity.BigDouble CalculateValue(int level);
    }
}
