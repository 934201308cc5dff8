/*
 * Serializable text binding for one statistic. OnValueChanged writes the formatted value, a space
 * and the configured postfix into its label; with an empty postfix the text still ends in a space.
 */
using System;
using BreakInfinity;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;

namespace Statistic
{
    [Serializable]
    public sealed class StatisticView              
    {
        [SerializeField] private string _postfix = string.Empty;
        [SerializeField] private TMP_Text _text;

        public void OnValueChanged(BigDouble value)
        {
            _text.text = NumberFormatter.Format(value) + " " + _postfix;
        }
    }
}
