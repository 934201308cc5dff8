/*
 * Hold-to-restart button. Pressing starts a coroutine that fills _value from 0 toward 1. Releasing
 * raises Restarted once the value has reached 1, and otherwise stops the fill and resets it to 0.
 * ValueChanged reports every change so the fill can be displayed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UserInterface
{
    public sealed class RestartButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        private const float SpeedModifier = 0.33f;

        private float _value;

        private Coroutine _restartRoutine;

        public event UnityAction Restarted;
        public event UnityAction<float> ValueChanged;

        public void OnPointerDown(PointerEventData eventData)
        {
            _restartRoutine = StartCoroutine(RestartRoutine());
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (_value >= 1)
            {
                Restarted?.Invoke();
            }
            else
            {
                // Nothing needs cancelling when no fill has been started.
                if (_restartRoutine is null) 
                    return;

                StopCoroutine(_restartRoutine);
                _restartRoutine = null;

                _value = 0;
                ValueChanged?.Invoke(_value);
            }
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        private IEnumerator RestartRoutine()
        {
            while (_value < 1)
            {
                // Uses unscaled time so the fill still runs when Time.timeScale is 0. At 0.33 per
                // second, reaching 1 takes about 3 seconds, and the last step may pass 1 slightly.
                _value += Time.unscaledDeltaTime * SpeedModifier;
                ValueChanged?.Invoke(_value);
                yield return null;
            }
        }
    }
}
