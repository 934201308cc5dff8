/*
 * Static skill definition asset holding the id, max level, per-level value and cost tables, name
 * and description. Both lookups index the arrays directly by level. Costs therefore needs an entry
 * for each level below MaxLevel, and Values needs one for each level up to and including MaxLevel,
 * because the tooltip reads the next level's value.
 */
using UnityEngine;
using BreakInfinity;

namespace SkillSystem
{
    [CreateAssetMenu(fileName = "SkillData",menuName = "ScriptableObject / Skills / SkillData")]
    public sealed class SkillData : ScriptableObject
    {
        [field: SerializeField] public int Id { get; private set; }
        [field: SerializeField] public int MaxLevel { get; private set; }
        [field: SerializeField] public float[] Values { get; private set; }
        [field: SerializeField] public BigDouble[] Costs { get; private set; }
        [field: SerializeField] public string Name { get; private set; }
        [field: SerializeField] public string Descripion { get; private set; }
        
        public BigDouble GetCost(int level)
        {
            return Costs[level];
        }
        
        public float GetValue(int level)
        {
            return Values[level];
        }
    }
}
