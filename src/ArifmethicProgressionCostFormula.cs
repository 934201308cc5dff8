/*
 * Charges the running total of an arithmetic series, so the value for a level is the sum of every
 * step's cost up to and including that level.
 */
using BreakInfinity;
using UnityEngine;

[CreateAssetMenu(fileName = "ArifmethicProgressionCostFormula", menuName = "ScriptableObject / Upgrades / Cost Formula / ArifmethicProgressionCostFormula")]
public sealed class ArifmethicProgressionCostFormula : CostFormula
{
    [SerializeField] private float _difference = 1;
    [SerializeField] private int first = 1;

    public override BreakInfinity.BigDouble CalculateCost(int level)
    {
        // This is the cost of the last step, the level-th term. With first = 1 and _difference =
        // 1, level 3 gives 3.
        BigDouble currentCost = first + (level - 1) * _difference;
        // This sums `level` terms as count × (first + last) / 2. With first = 1, difference 1 and
        // level 3, the result is 3 × (1 + 3) / 2 = 6, which is 1 + 2 + 3.
        return level * (first + currentCost) / 2;
    }
}
