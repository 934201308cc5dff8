/*
 * Shows a full-screen hurt effect for a set time and then fades it out. Hurt restarts the Show
 * coroutine. Show turns on the renderer feature, sets both shader intensities to 1.25, waits
 * _displayTime, and then lerps both intensities to zero over _fadeOutTime. Start turns the feature
 * off.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering.Universal;

namespace FX
{
    public sealed class RenderFicherController : MonoBehaviour
    {
        [SerializeField] private ScriptableRendererFeature _fullScreenEffect;
        [SerializeField] private Material _material;
        [SerializeField] private float _displayTime = 1.5f;
        [SerializeField] private float _fadeOutTime = 0.5f;

        private const float VoronoyIntencityStartAmount = 1.25f;
        private const float VigneteIntencityStartAmount = 1.25f;
        /// <summary>
        /// The property IDs are looked up once per instance, so SetFloat does not resolve the names
        /// on every frame.
        /// </summary>
        private readonly int _vorIntencity = Shader.PropertyToID("_VorIntencity");
        private readonly int _vIntencity = Shader.PropertyToID("_VIntencity");

        private Coroutine _showRoutine;

        private void Start()
        {
            _fullScreenEffect.SetActive(false);
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.D))
            {
                Hurt();
            }
        }

        public void Hurt()
        {
            // A new hurt stops the one still showing, so its fade cannot cut the new hold short.
            if (_showRoutine != null)
                StopCoroutine(_showRoutine);

            _showRoutine = StartCoroutine(Show());
        }

        private IEnumerator Show()
        {
            _fullScreenEffect.SetActive(true);
            _material.SetFloat(_vorIntencity, VoronoyIntencityStartAmount);
            _material.SetFloat(_vIntencity, VigneteIntencityStartAmount);

            yield return new WaitForSeconds(_displayTime);

            var elapsedTime = 0f;

            // With _fadeOutTime 0.5 and a 0.1 s frame, elapsedTime is 0.1 after the first frame,
            // so both intensities become 1.25 * (1 - 0.2) = 1.0. Mathf.Lerp clamps t, so the frame
            // where elapsedTime passes 0.5 sets exactly 0.
            while (elapsedTime < _fadeOutTime)
            {
                elapsedTime += Time.deltaTime;

                float intensityVigneti = Mathf.Lerp(VigneteIntencityStartAmount, 0f, elapsedTime / _fadeOutTime);
                float intensityVoronoi = Mathf.Lerp(VoronoyIntencityStartAmount, 0f, elapsedTime / _fadeOutTime);
                _material.SetFloat(_vorIntencity, intensityVoronoi);
                _material.SetFloat(_vIntencity, intensityVigneti);
                yield return null;
            }
        }
    }
}
