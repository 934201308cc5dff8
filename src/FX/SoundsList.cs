using UnityEngine;

namespace FX
{
    [CreateAssetMenu(fileName = nameof(SoundsList), menuName = "ScriptableObject / SFX / " + nameof(SoundsList))]
    public sealed class SoundsList : ScriptableObject
    {
        [SerializeField] private AudioClip[] _clips;

        /// <summary>
        /// Picks one clip, each as likely as the others.
        /// </summary>
        public AudioClip GetRandom() => _clips[Random.Range(0, _clips.Length)];
    }
}
