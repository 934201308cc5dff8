/*
 * Pairs one StatisticCell with the StatisticView that displays it, and passes Add, Save and Load
 * straight through to the cell.
 */
using SaveSystem;
using System;
using UnityEngine;

namespace Statistic
{
    [Serializable]
    public sealed class StatisticCellController:ISaveable<StatisticElementSaveData>
    {
        [SerializeField] private StatisticCell _cell;
        [SerializeField] private StatisticView _view;

        /// <summary>
        /// Each call adds another subscription, so Enable and Disable must be called in pairs.
        /// Enable before Load so that the loaded total reaches the view.
        /// </summary>
        public void Enable()
        {
            _cell.ValueChanged += _view.OnValueChanged;
        }

        public void Disable()
        {
            _cell.ValueChanged -= _view.OnValueChanged;
        }

        public void Add(BreakInfinity.BigDouble value)
        {
            _cell.Add(value);
        }

        public StatisticElementSaveData Save()
        {
            return _cell.Save();
        }

        public void Load(StatisticElementSaveData save)
        {
            _cell.Load(save);
        }
    }
}
