/*
 * Sets the pause menu's button art for the current language and lets the player toggle music and
 * sound effects. Awake picks one sprite index from iLanguageCode and caches the on and off sprites
 * for each toggle. It then shows the off art for any sound that SoundManager reports as disabled.
 * The click handlers flip the SoundManager flags and switch to the cached sprite.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class PauseObject : MonoBehaviour {

    public GameObject continueBt;
    public GameObject exitBt;
    public GameObject retryBt;
    public GameObject BGMBt;
    public GameObject EffectBt;


    public Sprite[] continueBtSprite;
    public Sprite[] exitBtSprite;
    public Sprite[] retryBtSprite;

    public Sprite[] OnBGMBtSprite;
    public Sprite[] OffBGMBtSprite;
    public Sprite[] OnEffectBtSprite;
    public Sprite[] OffEffectBtSprite;

    // BGMEffect
    Sprite BGMOnSprite;
    Sprite BGMOffSprite;
    Sprite EffectOnSprite;
    Sprite EffectOffSprite;

    void Awake ()
    {
        // Codes 1 and 2 index the sprite arrays directly, so each array needs at least three
        // entries. Any other code uses index 0.
        if(hDataManager.getInstance.iLanguageCode == 1 || hDataManager.getInstance.iLanguageCode == 2)
        {
            continueBt.GetComponent<Image>().sprite = continueBtSprite[hDataManager.getInstance.iLanguageCode];
            exitBt.GetComponent<Image>().sprite = exitBtSprite[hDataManager.getInstance.iLanguageCode];
            retryBt.GetComponent<Image>().sprite = retryBtSprite[hDataManager.getInstance.iLanguageCode];
            BGMBt.GetComponent<Image>().sprite = OnBGMBtSprite[hDataManager.getInstance.iLanguageCode];
            EffectBt.GetComponent<Image>().sprite = OnEffectBtSprite[hDataManager.getInstance.iLanguageCode];

            // Cached here so the click handlers can switch art without indexing by language again.
            BGMOnSprite = OnBGMBtSprite[hDataManager.getInstance.iLanguageCode];
            BGMOffSprite = OffBGMBtSprite[hDataManager.getInstance.iLanguageCode];
            EffectOnSprite = OnEffectBtSprite[hDataManager.getInstance.iLanguageCode];
            EffectOffSprite = OffEffectBtSprite[hDataManager.getInstance.iLanguageCode];
        }
        else
        {
            continueBt.GetComponent<Image>().sprite = continueBtSprite[0];
            exitBt.GetComponent<Image>().sprite = exitBtSprite[0];
            retryBt.GetComponent<Image>().sprite = retryBtSprite[0];
            BGMBt.GetComponent<Image>().sprite = OnBGMBtSprite[0];
            EffectBt.GetComponent<Image>().sprite = OnEffectBtSprite[0];

            BGMOnSprite = OnBGMBtSprite[0];
            BGMOffSprite = OffBGMBtSprite[0];
            EffectOnSprite = OnEffectBtSprite[0];
            EffectOffSprite = OffEffectBtSprite[0];
        }
        

        // Buttons start with the on art above; this corrects them when a sound is already off.
        if (!SoundManager.GetIsBGM())
        {
            BGMBt.GetComponent<Image>().sprite = BGMOffSprite;
        }
        if (!SoundManager.GetIsEffect())
        {
            EffectBt.GetComponent<Image>().sprite = EffectOffSprite;
        }
    }

    public void BGMBtClick()
    {
        AudioClip PopupSound = Resources.Load<AudioClip>("sound/02");
        // The click plays before the toggle, whichever way the music is switched.
        SoundManager.PlaySound(PopupSound, 1f);
        if (SoundManager.GetIsBGM())
        {
            BGMBt.GetComponent<Image>().sprite = BGMOffSprite;
            SoundManager.SetIsBGM(false);
            // Turning music off also stops the current track, not only the flag.
            SoundManager.StopBGM();
        }
        else
        {
            BGMBt.GetComponent<Image>().sprite = BGMOnSprite;
            SoundManager.SetIsBGM(true);

            // Turning it back on loads and starts the clip at sound/01 at once.
            AudioClip gameSceneBGM = Resources.Load<AudioClip>("sound/01");
            SoundManager.PlayBGM(gameSceneBGM);
        }
    }

    public void EffectBtClick()
    {
        if (SoundManager.GetIsEffect())
        {
            EffectBt.GetComponent<Image>().sprite = EffectOffSprite;
            SoundManager.SetIsEffect(false);
        }
        else
        {
            EffectBt.GetComponent<Image>().sprite = EffectOnSprite;
            SoundManager.SetIsEffect(true);
        }
        // Unlike BGMBtClick, the click plays after the flag changes.
        AudioClip PopupSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(PopupSound, 1f);
    }
}
