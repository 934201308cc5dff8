/*
 * Fades a full-screen image in. FadeIn shows the image, then a coroutine raises its alpha from 0
 * toward 1 over _duration seconds, one step per frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace FX
{
    /// <summary>
    /// A full-screen panel that fades in from clear to opaque.
    /// </summary>
    public sealed class FadePanel : MonoBehaviour
    {
        [SerializeField] private Image _image;
        [SerializeField] private float _duration = 1f;

        public void FadeIn()
        {
            _image.gameObject.SetActive(true);
            StartCoroutine(FadeRoutine());
        }

        private IEnumerator FadeRoutine()
        {
            var color = _image.color;
            var elapsedTime = 0f;

            while (elapsedTime < _duration)
            {
                color.a = elapsedTime / _duration;
                _image.color = color;
                yield return null;
                elapsedTime += Time.deltaTime;
            }

            // The loop ends with alpha just below 1, so it is set to 1 here. With a _duration of 0
            // or less, the loop never runs and the panel turns opaque at once.
            color.a = 1f;
            _image.color = color;
        }
    }
}
