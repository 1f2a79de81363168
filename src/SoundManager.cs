/*
 * Plays sound effects and one looping background track, loading clips from Resources under Audio.
 * Effects use the AudioSources on this object, one per SoundID, and background music uses the
 * AudioSource on the child named bgm. Both paths check the user's sound settings on GameManager
 * before playing. _bPaused lets BgmResume restart only a track that BgmPause stopped.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager>
{
    public enum SoundID
    {
        SOUND_01,
        SOUND_02,
        SOUND_03,
        SOUND_04,
        SOUND_05,
        SOUND_06,
        SOUND_07,
        SOUND_08,

        /// <summary>
        /// SOUND_MAX is the count, not a sound; it sizes the clip array and bounds the load loop.
        /// </summary>
        SOUND_MAX,

    }
    public enum BgmSoundID
    {
        SOUND_01,
        SOUND_02,
        SOUND_03,

        SOUND_MAX,

    }
    private AudioSource[] _effectSound;
    private AudioClip[] _effAudioClip;

    private AudioSource _bgmSource;

    private AudioClip _bgmClip;

    private bool _bPaused = false;

    public SoundManager()
    {

    }

    public void Nothing()
    {
    }

    private void Awake()
    {
        _bgmSource = transform.Find("bgm").GetComponent<AudioSource>();
        _bgmClip = null;
        // play indexes these by SoundID, so this object needs an AudioSource for each id up to
        // SOUND_08.
        _effectSound = GetComponents<AudioSource>();
        _effAudioClip = new AudioClip[(int)SoundID.SOUND_MAX];
        string[] str = new string[] {"fx_sound_01", "fx_sound_02", "fx_sound_03", "fx_sound_04",
                                     "fx_sound_05", "fx_sound_06", "fx_sound_07", "fx_sound_08"};

        for (int i = 0; i < (int)SoundID.SOUND_MAX; i++)
        {
            // Names follow enum order, so the i-th name loads the clip for SoundID i.
            _effAudioClip[i]    = Resources.Load("Audio/effect/" + str[i]) as AudioClip;          

        }


        // _bgmClip is still null here, so the source has no clip until BgmPlay loads one.
        setAudioSource(_bgmSource);

    }

    public void play(SoundID id)
    {
        if (GameManager.Instance.User.enableEffectSound == false)
        {
            return;
        }

        _effectSound[(int)id].clip = _effAudioClip[(int)id];
        _effectSound[(int)id].Play();
    }

    public void setAudioSource(AudioSource bgmAudioSource)
    {
        _bgmSource = bgmAudioSource;
        _bgmSource.clip = _bgmClip;
        _bgmSource.loop = true;
        _bgmSource.volume = 0.5f;
    }

    public void BgmPlay(string bgmName)
    {
        if (_bgmSource == null)
        {
            return;
        }

        if(_bgmClip == null || _bgmClip.name != bgmName)
        {
            _bgmClip = Resources.Load("Audio/bgm/" + bgmName) as AudioClip;
            // Naming the clip after bgmName lets the check above skip reloading when the same
            // track is asked for again.
            _bgmClip.name = bgmName;
            _bgmSource.clip = _bgmClip;
        }

       
        if (GameManager.Instance.User.enablebgmSound == true)
        {
            if (_bgmSource.isPlaying == false)
            {
                _bgmSource.Play();
                _bPaused = false;
            }
        }
        else
        {
            // With music disabled, a call stops any playing track instead of starting it.
            if (_bgmSource.isPlaying == true)
            {
                _bgmSource.Stop();
            }
        }
    }

    public void BgmPause()
    {    
        if(_bgmSource.isPlaying == true)
        {
            _bgmSource.Pause();
            _bPaused = true;
        }
    }

    public void BgmResume()
    {
        if (_bPaused == false)
        {
            return;
        }

        _bPaused = false;

        if (GameManager.Instance.User.enablebgmSound == true)
            _bgmSource.Play();
    }

}
