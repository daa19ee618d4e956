/*
 * Plays one-shot sound effects by enum value, loading each clip once on first use. The instance
 * getter creates a persistent object on first use. PlaySound checks the saved sound setting, gets
 * the clip from a static cache filled from Resources, and hands it to uGUITools.PlaySound.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour
{
       public static SoundControl _instance;
    public static SoundControl instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("SoundControl").AddComponent<SoundControl>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    /// <summary>
    /// Static cache with one slot per SoundEnum value, shared by all instances.
    /// </summary>
    private static AudioClip[] _AudioClips = new AudioClip[(int)SoundEnum.Length];

    public void PlaySound ( SoundEnum _audio){

        // With sound off, nothing is loaded or played.
        if(!GameSave.GetInstance().ReadSoundOpen())
        {
            return;
        }
        //拿到音效
        AudioClip audio = UpdateAudioClip (_audio);
        if (audio) {//有的话
            uGUITools.PlaySound (audio, 1);
            //播放音效
        } else {
            Debug.LogError("audio = null" +_audio );
        }
        
    }
    //从_AudioClips数组中拿到相应的音效
    private AudioClip UpdateAudioClip(SoundEnum _audio)
    {
        // SoundEnum.Length is the array size, not a sound, so it maps to no clip.
        if (_audio == SoundEnum.Length)
        {
            return null;
        }
        if (_AudioClips[(int)_audio] == null)
        {
            // The enum name is the file name under Audio/Sound.
            AudioClip audio = getAudioClip("Audio/Sound/" + _audio.ToString());
             if (audio == null)
             {
                 Debug.Log("！！！！！！！！！！！！！！没有枚举" + _audio + "的音效");
             }
             // A failed load stores null, so the next request for that sound tries loading again.
             _AudioClips[(int)_audio] = audio;
        }
        return _AudioClips[(int)_audio];
    }
    //通过音效路径获取音效，用于赋值给枚举的资源
    private AudioClip getAudioClip(string path)
    {
        AudioClip audio = Resources.Load(path) as AudioClip;
        if (audio == null)
        {
            Debug.LogError("！！！！！！！！！！！！！！音效位置：" + path + "错误");
        }
        return audio;
    }
}
