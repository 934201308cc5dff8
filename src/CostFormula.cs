/*
 * Base asset type that maps a level number to a BigDouble cost.
 */
using BreakInfinity;
using UnityEngine;

public abstract class CostFormula : ScriptableObject
{
    public abstract BreakInfinity.BigDouble CalculateCost(int level);
}
