/*
 * Sound policy that sets a random pitch between _min and _max on each play; with the defaults,
 * every sound plays at 0.9 to 1.1 times its normal pitch.
 */
using UnityEngine;

namespace FX
{
    [CreateAssetMenu(fileName = nameof(PitchRandomisePolisy), menuName = "ScriptableObject / SFX / Polisies /" + nameof(PitchRandomisePolisy))]
    public sealed class PitchRandomisePolisy : SoundPlayPolicy
    {
        [SerializeField] private float _min = 0.9f;
        [SerializeField] private float _max = 1.1f;

        public override void Apply(AudioSource audioSource)
        {
            audioSource.pitch = Random.Range(_min, _max);
        }
    }
}
