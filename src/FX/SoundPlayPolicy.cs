/*
 * Base asset for settings that an SFXPlayer applies to its AudioSource before each play.
 */
using UnityEngine;

namespace FX
{
    public abstract class SoundPlayPolicy : ScriptableObject
    {
        public abstract void Apply(AudioSource audioSource);
    }
}
