/*
 * Keeps one background-music player alive across scene loads and tracks which track is playing.
 * The instance getter creates it on first use, and Awake sets up a looping AudioSource and loads
 * the menu clip. _AudioEnum names the current track, and MusicEnum.Length means none. Play, resume
 * and stop read the saved music setting and keep that marker in step.
 */
using UnityEngine;

public class MusicControl : MonoBehaviour {

    /// <summary>
    /// Null until instance is first read or a MusicControl wakes in a scene.
    /// </summary>
    public static MusicControl m_instance = null;
    public static MusicControl instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GameObject("MusicControl").AddComponent<MusicControl>();
                DontDestroyOnLoad(m_instance.gameObject);
            }
            return m_instance;
         }
     }
    
    public AudioSource _MusicSource;
    /// <summary>
    /// One slot; Awake loads only the Menu clip.
    /// </summary>
    public AudioClip[] _AudioClip = new AudioClip[1];
    /// <summary>
    /// MusicEnum.Length marks that no track is playing.
    /// </summary>
    public MusicEnum _AudioEnum = MusicEnum.Length;

    void Awake()
    {
        if (_MusicSource == null)
        {
            _MusicSource = gameObject.AddComponent<AudioSource>();
        }
        // Tracks loop until stopped.
        _MusicSource.playOnAwake = false;
        _MusicSource.loop = true;

        _AudioClip[(int)MusicEnum.Menu] = getAudioClip("Audio/Music/MainMusic");
        DontDestroyOnLoad ( gameObject);
    }

    public void updateMusic(MusicEnum audioEnum)
    {
        if(GameSave.GetInstance().ReadMusicOpen())
        {
            PlayMusic(audioEnum);
        }
        else
        {
            StopMusic();
        }
    }
    //通过枚举播放背景音乐
    public void PlayMusic(MusicEnum audioenum)
    {
        // The marker is cleared while muted, so the same track is not skipped as already playing
        // once music returns.
        if (!GameSave.GetInstance().ReadMusicOpen())
        {//静音不能播放
            _AudioEnum = MusicEnum.Length;
            return;
        }
        // Asking for the track already marked as playing does nothing, so a menu scene can call
        // this on every load without restarting it.
        if (audioenum == _AudioEnum)
        {//如果正在播放中，则不需要播放
            return;
        }
        if (audioenum == MusicEnum.Length)
        {
            return;
        }
        _AudioEnum = audioenum;
        _MusicSource.Stop();
        _MusicSource.clip = _AudioClip[(int)audioenum];
		// Starts at volume 0.3, while ResumeMusic uses 0.5.
		_MusicSource.volume = 0.3f;
        _MusicSource.Play();
    }
    public void PauseMusic()
    {
        if (_MusicSource.isPlaying)
        {
            _MusicSource.Pause();
        }
    }
    public void ResumeMusic()
    {
        // Resume happens only if music is on and a track was chosen earlier.
        if (!GameSave.GetInstance().ReadMusicOpen() || _AudioEnum == MusicEnum.Length)
        {//静音下不能播放，背景音乐完全关闭的时候
            _AudioEnum = MusicEnum.Length;
            return;
        }
        //从原来停止的地方启动播放
        _MusicSource.clip = _AudioClip[(int)_AudioEnum];
		_MusicSource.volume = 0.5f;
        _MusicSource.Play();
    }
    //关闭背景音乐
    public void StopMusic()
    {
        Debug.Log("StopMusic");
        if (_MusicSource.isPlaying)
        {
            _MusicSource.Stop();
        }
        // Clearing the marker lets the next PlayMusic start even the same track again.
        _AudioEnum = MusicEnum.Length;
    }
    public void StopListener()
    {
    }
    //通过音乐路径获取音频资源，用于赋值给枚举
    private AudioClip getAudioClip(string path)
    {
        // Paths are relative to a Resources folder; a missing clip logs an error and yields null.
        AudioClip audio = Resources.Load(path) as AudioClip;
        if (audio == null)
        {
            Debug.LogError("！！！！！！！！！！！！！！音效位置：" + path + "错误");
        }
        return audio;
    }
}
