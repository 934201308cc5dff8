/*
 * Plays a random clip from a SoundsList on its AudioSource after each configured policy adjusts
 * the source. Policies run in array order, so a later policy overrides a setting made by an
 * earlier one.
 */
using UnityEngine;

namespace FX
{
    [RequireComponent(typeof(AudioSource))]
    public sealed class SFXPlayer : MonoBehaviour
    {
        [SerializeField] private AudioSource _source;
        [SerializeField] private SoundsList _list;
        [SerializeField] private SoundPlayPolicy[] _playPolicies;

        public void Play()
        {
            foreach (var policy in _playPolicies)
            {
                policy.Apply(_source);
            }

            _source.clip = _list.GetRandom();
            _source.Play();
        }
    }
}
