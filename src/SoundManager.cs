/*
 * Plays background music and sound effects through a lazily created singleton that survives scene
 * loads, with one AudioSource for each kind of sound. Every static method goes through Instance,
 * so the first call creates the object. The music and effect on/off settings are loaded from
 * PlayerPrefs in Awake and saved back whenever they change.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    private static SoundManager _instance = null;

    AudioSource _audioSource;
    AudioSource _audioSourceEffect;

    bool _isBgm = true;
    bool _isEffect = true;

    public static SoundManager Instance
    {
        get
        {
            // AddComponent runs Awake immediately, so the saved settings load here before the
            // audio sources are assigned.
            if (_instance == null)
            {
                var newgameobject = new GameObject("SoundManager");
                DontDestroyOnLoad(newgameobject);

                _instance = newgameobject.AddComponent<SoundManager>();
                _instance._audioSource = newgameobject.AddComponent<AudioSource>();
                _instance._audioSourceEffect = newgameobject.AddComponent<AudioSource>();
            }

            return _instance;
        }
    }

    void Awake()
    {
        // Missing keys default to 1, so music and effects start enabled.
        int isSoundBgm = PlayerPrefs.GetInt("isBGM", 1);
        _isBgm = isSoundBgm != 0;

        int isSoundEffect = PlayerPrefs.GetInt("isEffect", 1);
        _isEffect = isSoundEffect != 0;
    }

    static public void PlaySound(AudioClip audioClip, float volume = 1f) { Instance.playSound(audioClip, volume); }
    void playSound(AudioClip audioClip, float volume)
    {
        if (!_isEffect)
            return;
        _audioSourceEffect.PlayOneShot(audioClip, volume);
    }

    static public void PlayBGM(AudioClip audioClip) { Instance.playBGM(audioClip); }
    void playBGM(AudioClip audioClip)
    {
        // Returns early when music is off or this clip is already assigned, so repeated calls with
        // the same clip do not restart it.
        if (!_isBgm || _audioSource.clip == audioClip)
            return;

        _audioSource.loop = true;
        _audioSource.clip = audioClip;
        _audioSource.Play();
    }


    static public void StopBGM() { Instance.stopBGM(); }
    void stopBGM()
    {
        _audioSource.Stop();
        // Clearing the clip lets a later PlayBGM with the same clip start again.
        _audioSource.clip = null;
    }

    static public void SetMute(bool isMute) { Instance.setMute(isMute); }
    /// <summary>
    /// Mutes both sources without changing or saving the music and effect settings.
    /// </summary>
    void setMute(bool isMute)
    {
        _audioSource.mute = isMute;
        _audioSourceEffect.mute = isMute;
    }

    static public void SetIsBGM(bool isBGM) { Instance.setIsBGM(isBGM); }
    void setIsBGM(bool isBGM)
    {
        _isBgm = isBGM;
        // Music is muted rather than stopped, and the setting is saved as 1 or 0.
        _audioSource.mute = !isBGM;
        int isSoundBgm = (_isBgm) ? 1 : 0;
        PlayerPrefs.SetInt("isBGM", isSoundBgm);
    }

    static public bool GetIsBGM() { return Instance._isBgm; }

    static public void SetIsEffect(bool isEffect) { Instance.setIsEffect(isEffect); }
    void setIsEffect(bool isEffect)
    {
        _isEffect = isEffect;
        _audioSourceEffect.mute = !isEffect;
        int isSoundEffect = (_isEffect) ? 1 : 0;
        PlayerPrefs.SetInt("isEffect", isSoundEffect);
    }

    static public bool GetIsEffect() { return Instance._isEffect; }
}
