using UnityEngine;

public class uGUITools
{
    private static AudioSource _audioSource = null;

    /// <summary>
    /// Plays the clip once on a kept AudioSource, made again if it was destroyed.
    /// </summary>
    public static void PlaySound(AudioClip clip, float volume)
    {
        if (_audioSource == null)
        {
            GameObject go = new GameObject("uGUITools_Sound");
            Object.DontDestroyOnLoad(go);
            _audioSource = go.AddComponent<AudioSource>();
            _audioSource.playOnAwake = false;
        }
        _audioSource.PlayOneShot(clip, volume);
    }
}
