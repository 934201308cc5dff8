/*
 * Keeps a single music player alive across scene loads and plays its clips one after another,
 * looping forever.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MusicPlayer : MonoBehaviour
{
    [SerializeField] private AudioSource _audioSource;
    [SerializeField] private AudioClip[] _clips;
    private static MusicPlayer _instance;

    private int _index;

    private void Awake()
    {
        // The first instance survives scene changes. Copies created by later scene loads destroy
        // themselves.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private IEnumerator Start()
    {
        while (true)
        {
            _audioSource.PlayOneShot(_clips[_index]);
            yield return new WaitForSeconds(_clips[_index].length);
            // The index wraps with modulo, so with 3 clips the order is 0, 1, 2, 0.
            _index++;
            _index %= _clips.Length;
        }
    }
}
