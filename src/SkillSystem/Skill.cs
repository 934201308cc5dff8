/*
 * Serializable skill state that pairs a current level with its static SkillData. Upgarade raises
 * the level by one and fires Upgradet, while SetLevel changes it without any event, as Load does.
 * GetValue reads Data's value table at the current level.
 */
using System;
using BreakInfinity;
using SaveSystem;
using UnityEngine;
using UnityEngine.Events;

namespace SkillSystem
{
    [Serializable]
    public sealed class Skill
    {
        public event UnityAction Upgradet;
        
        [field: SerializeField] public int Level { get; private set; }
        [field: SerializeField] public SkillData Data { get; private set; }


        public void SetLevel(int level)
        {
            Level = level;
        }

        public void Upgarade()
        {
            Level++;
            Upgradet?.Invoke();
        }

        public BigDouble GetValue()
        {
            return Data.GetValue(Level); 
        }
    }
}
