/*
 * Holds one StatisticCellController per statistic and fans Enable, Disable, Save and Load out to
 * all of them. A statistic is addressed by casting a StatisticElements value to an array index,
 * and saves store the cells' data as a list in array order.
 */
using BreakInfinity;
using SaveSystem;
using System;
using UnityEngine;

namespace Statistic
{
    [Serializable]
    public sealed class StatisticHandler:ISaveable<StatisticSaveData>
    {
        [SerializeField] private StatisticCellController[] _controllers;

        public void Enable()
        {
            foreach (var controller in _controllers)
            {
                controller.Enable();
            }
        }

        public void Disable()
        {
            foreach (var controller in _controllers)
            {
                controller.Disable();
            }
        }

        /// <summary>
        /// The inspector array must be ordered like StatisticElements, and a value past the array's
        /// end throws IndexOutOfRangeException.
        /// </summary>
        public void Add(StatisticElements elements, BigDouble value)
        {
            _controllers[(int)elements].Add(value);
        }

        public StatisticSaveData Save()
        {
            var save = new StatisticSaveData();

            foreach (var controller in _controllers)
            {
                save.Elements.Add(controller.Save());
            }

            return save;
        }

        public void Load(StatisticSaveData save)
        {
            // Reads by the same index Save wrote, so save.Elements must hold at least as many
            // entries as there are controllers.
            for (int i = 0; i < _controllers.Length; i++)
            {
                _controllers[i].Load(save.Elements[i]);
            }
        }
    }
}
