/*
 * Shows a currency's amount as text and keeps it updated while the component is enabled.
 */
using BreakInfinity;
using Currency;
using TMPro;
using UnityEngine;

namespace UserInterface
{
    public class CurrencyView : MonoBehaviour
    {
        [SerializeField] private CurrencyBase _currency;
        [SerializeField] private TMP_Text _text;

        private void OnEnable()
        {
            _currency.ValueChanges += OnValluesChanged;
            // Refreshes at once, because changes made while disabled sent no update here. The
            // value is shown through plain ToString, not NumberFormatter.
            OnValluesChanged(_currency.Value);
        }

        private void OnDisable()
        {
            _currency.ValueChanges -= OnValluesChanged;
        }

        private void OnValluesChanged(BigDouble value)
        {
            _text.text = value.ToString();
        }
    }
}
