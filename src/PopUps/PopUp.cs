/*
 * Shows one floating text message that drifts upward for about a second and then destroys its own
 * game object; Init must be called after spawning to set the text and start the rise.
 */
using System.Collections;
using TMPro;
using UnityEngine;

namespace PopUps
{
    public sealed class PopUp : MonoBehaviour
    {
        [SerializeField] private TMP_Text _text;
        public void Init(string message)
        {
            _text.text = message;
            StartCoroutine(RiseRoutine());
        }

        private IEnumerator RiseRoutine()
        {
            float time = 1;

            while (time > 0)
            {
                yield return null;
                time -= Time.deltaTime;

                // As time falls from 1 to 0, Lerp raises the speed from 5 to 15 units per second,
                // so the text speeds up as it rises.
                float speed = Mathf.Lerp(15, 5, time);
                transform.Translate(speed * Time.deltaTime * Vector3.up);
            }

            Destroy(gameObject);
        }
    }
}
