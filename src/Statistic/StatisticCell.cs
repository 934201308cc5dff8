/*
 * Accumulates one statistic as two BigDouble parts and notifies listeners with their sum whenever
 * it grows or is loaded. Only Add changes the running part, the other part is set only by Load,
 * and Save writes both back unchanged.
 */
using System;
using BreakInfinity;
using UnityEngine.Events;
using UnityEngine;
using SaveSystem;

namespace Statistic
{
    [Serializable]
    public sealed class StatisticCell:ISaveable<StatisticElementSaveData>
    {
        private BigDouble _previous;
        private BigDouble _current;

        public event UnityAction<BigDouble> ValueChanged;

        /// <summary>
        /// Listeners always receive this sum and never a single part: with previous 10 and current
        /// 5, Add(3) makes current 8 and raises 18.
        /// </summary>
        public BigDouble Total => _current + _previous;

        public void Add(BigDouble value)
        {
            _current += value;
            ValueChanged?.Invoke(Total);
        }

        public StatisticElementSaveData Save()
        {
            return new StatisticElementSaveData() { Current = _current, Previous = _previous };
        }

        /// <summary>
        /// Raises ValueChanged with the loaded total, as Add does.
        /// </summary>
        public void Load(StatisticElementSaveData save)
        {
            _current = save.Current;
            _previous = save.Previous;
            ValueChanged?.Invoke(Total);
        }
    }
}
