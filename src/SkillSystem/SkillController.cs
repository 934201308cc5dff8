/*
 * Ties one skill to its view and its unlock condition. Init gives the view this controller and
 * redraws it on every upgrade. UpdateVisibility shows or hides the view according to the condition
 * and colours the frame by affordability. Init must run before any upgrade, or the view is not
 * refreshed.
 */
using System;
using BreakInfinity;
using UnityEngine;

namespace SkillSystem
{
    [Serializable]
    public sealed class SkillController : ISkillController
    {
        [field: SerializeField] public Skill Skill { get; private set; }
        [field: SerializeField] public SkillView View { get; private set; }

        [field: SerializeField] public SkillCondition Condition { get; private set; }

        public void Init()
        {
            View.Init(this);
            Skill.Upgradet += OnUpgradet;
        }

        private void OnUpgradet()
        {
            View.UpdateInfo();
        }

        public void UpdateVisibility(BigDouble hardCurrency, ISkillHandler skillHandler)
        {
            View.SetVisibility(Condition.IsAwailiable(skillHandler));
            int index = GetFrameIndex(hardCurrency);
            View.SetFrameColor(index);
        }
        
        /// <summary>
        /// 0 at max level, 1 when the next cost exceeds the balance, otherwise 2; for example,
        /// level 2 with cost 100 and balance 50 gives 1.
        /// </summary>
        private int GetFrameIndex(BigDouble hardCurrency)
        {
            if (Skill.Level == Skill.Data.MaxLevel)
            {
                return 0;
            }

            if (Skill.Data.GetCost(Skill.Level) > hardCurrency)
            {
                return 1;
            }

            return 2;
        }

       
    }
}
