/*
 * Holds one upgrade's level and derives its current value and cost from two formula assets. Init
 * recomputes both from Level and raises ValuesChanged. Every level change goes through Init, so
 * listeners see values that match the level.
 */
using System;
using BreakInfinity;
using UnityEngine;
using UnityEngine.Events;

namespace UpgradeSystem
{
    [Serializable]
    public sealed class Upgrade : IUpgradeReadOnly
    {
        [SerializeField] private CostFormula _costFormula;
        [SerializeField] private Formulas.UpgradeValueFormula _valueFormula;
        
        [field:SerializeField]  public int Level { get; private set; }
        [field:SerializeField]  public BigDouble Cost { get; private set; }
        [field:SerializeField]  public BigDouble Value { get; private set; }

        /// <summary>
        /// Computed on each read rather than stored. A linear formula with modifier 2 and offset 1
        /// at level 3 gives Value 7 and NextValue 9.
        /// </summary>
        public BigDouble NextValue => _valueFormula.CalculateValue(Level + 1);

        public event UnityAction<IUpgradeReadOnly> ValuesChanged;

        public void Init()
        {
            Value = _valueFormula.CalculateValue(Level);
            Cost = _costFormula.CalculateCost(Level);

            ValuesChanged?.Invoke(this);
        }

        public void Upgarade()
        {
            // Increments the level by exactly one and recomputes Cost, so the next purchase is
            // priced at the new level.
            Level++;
            Init();
        }

        internal void SetLevel(int level)
        {
            Level = level;
            Init();
        }
    }
}
