/*
 * Drives the stage select screen. On start it matches the sound buttons to SoundManager's saved
 * settings, opens the cube-size tab stored in hDataManager and asks hNetworkMessage to show a
 * banner ad. Most button handlers play a click sound, then open a panel, toggle sound, send a
 * message through hNetworkMessage or change scene. Escape closes the shop, then the options panel,
 * and otherwise returns to the main scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StageSelectBts : MonoBehaviour {
    public GameObject OptionObject;
    public GameObject ShopObject;
    public GameObject GdprPopup;

    

    public GameObject _BGMBt;
    public GameObject _EffectBt;

    public GameObject _RewardObject;

    public Sprite BGMOnSprite;
    public Sprite BGMOffSprite;
    public Sprite EffectOnSprite;
    public Sprite EffectOffSprite;

    public GameObject[] sizeObjects;

    public GameObject stageSelectedRect;
    public GameObject[] stageSelctBts;

    void Awake()
    {        
        // Marks the game style as stage mode on entering this screen.
        hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Stage;
    }

    // Use this for initialization
    void Start () {
        // Only the off states swap sprites here; in the on state each button keeps the sprite it
        // already has.
        if (SoundManager.GetIsBGM() == false)
            _BGMBt.GetComponent<Image>().sprite = BGMOffSprite;
        if (SoundManager.GetIsEffect() == false)
            _EffectBt.GetComponent<Image>().sprite = EffectOffSprite;

        // stageSelectKind holds the tab number plus 2, so values 3 to 8 open tabs 1 to 6. Any
        // other value, including 2, opens tab 0.
        if (hDataManager.getInstance.stageSelectKind == 3)
        {
            sizeStageListBt(1);
        }
        else if (hDataManager.getInstance.stageSelectKind == 4)
        {
            sizeStageListBt(2);
        }
        else if (hDataManager.getInstance.stageSelectKind == 5)
        {
            sizeStageListBt(3);
        }
        else if (hDataManager.getInstance.stageSelectKind == 6)
        {
            sizeStageListBt(4);
        }
        else if (hDataManager.getInstance.stageSelectKind == 7)
        {
            sizeStageListBt(5);
        }
        else if (hDataManager.getInstance.stageSelectKind == 8)
        {
            sizeStageListBt(6);
        }
        else
        {
            sizeStageListBt(0);
        }

        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHOWBANDAD, 0);
    }

    /// <summary>
    /// On both the success and the failure path, the popup is activated before it is configured.
    /// </summary>
    public void SetRewardObject(bool isSuccess, int value)
    {
        if(isSuccess)
        {
            _RewardObject.SetActive(true);
            _RewardObject.GetComponent<RewardPopup>().SetRewardSuccessPopup(value);
        }
        else
        {
            _RewardObject.SetActive(true);
            _RewardObject.GetComponent<RewardPopup>().SetRewardFailPopup();
        }
    }
    
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape closes the shop first, then the options panel. Only when neither is open does
            // it leave the screen.
            if (ShopObject.activeSelf)
                ShopObject.GetComponent<InappListText>().ShopClose();
            else if (OptionObject.activeSelf)
                OptionObject.GetComponent<OptionSlideBt>().Close();
            else
                BackBt();
        }        
    }

    /// <summary>
    /// Hides all seven size panels, shows the chosen one, moves the highlight to its tab button and
    /// saves the choice. sizeObjects needs at least seven entries. Storing sizenum + 2 saves tab 0
    /// as 2, the same offset ButtonManager subtracts from the cube size.
    /// </summary>
    public void sizeStageListBt(int sizenum)
    {
        for(int i = 0; i<7;i++)
        {
            sizeObjects[i].SetActive(false);
        }
        sizeObjects[sizenum].SetActive(true);
        stageSelectedRect.GetComponent<RectTransform>().localPosition = stageSelctBts[sizenum].GetComponent<RectTransform>().localPosition;

        hDataManager.getInstance.stageSelectKind = (sizenum) + 2;
        hDataManager.getInstance.StageSelectSave();
    }    

    public void OptionBt()
    {
        AudioClip audioClip = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(audioClip, 1f);
        OptionObject.SetActive(true);
    }

    public void GoldWindowBt()
    {
        AudioClip audioClip = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(audioClip, 1f);
        // Both ads are hidden before the shop opens.
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEBANDAD, 0);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEMIDAD, 0);
        ShopObject.SetActive(true);
    }
    
    public void BGMBt()
    {
        AudioClip audioClip = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(audioClip, 1f);

        if (SoundManager.GetIsBGM())
        {
            _BGMBt.GetComponent<Image>().sprite = BGMOffSprite;
            // Turning music off also stops playback and clears the clip, in addition to muting.
            SoundManager.SetIsBGM(false);
            SoundManager.StopBGM();
        }
        else
        {
            _BGMBt.GetComponent<Image>().sprite = BGMOnSprite;
            // The setting is switched on before PlayBGM, because PlayBGM does nothing while music
            // is off.
            SoundManager.SetIsBGM(true);
            AudioClip BGMclip = Resources.Load<AudioClip>("sound/00");
            SoundManager.PlayBGM(BGMclip);
        }
    }

    public void EffectBt()
    {
        if (SoundManager.GetIsEffect())
        {
            _EffectBt.GetComponent<Image>().sprite = EffectOffSprite;
            SoundManager.SetIsEffect(false);
        }
        else
        {
            _EffectBt.GetComponent<Image>().sprite = EffectOnSprite;
            SoundManager.SetIsEffect(true);
        }

        // The click plays after the toggle, so turning effects off is silent, while turning them
        // on plays the click.
        AudioClip audioClip = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(audioClip, 1f);
    }

    public void RewardBt()
    {
        AudioClip audioClip = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(audioClip, 1f);

        // 사인 받은 리워드 요청 plane
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_REWARD, 0);
        

    }

    public void YoutubeBt()
    {
        AudioClip audioClip = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(audioClip, 1f);        

        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_YOUTUBE_LINK, 0);        
    }

    public void FacebookBt()
    {
        AudioClip audioClip = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(audioClip, 1f);        

        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_FACEBOOK_LINK, 0);        
    }    

    public void ReviewBt()
    {
        AudioClip audioClip = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(audioClip, 1f);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_REVIEW, 0);
    }

    public void ShareBt()
    {
        AudioClip audioClip = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(audioClip, 1f);        

        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHARE_LINK, 0);
    }
    public void Helpbt()
    {
        AudioClip audioClip = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(audioClip, 1f);
        // The help link message carries the current language code as its value.
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HELP_LINK, hDataManager.getInstance.iLanguageCode);
    }

    public void GdprBt()
    {
        AudioClip audioClip = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(audioClip, 1f);

        this.GdprPopup.SetActive(true);
    }

    public void BackBt()
    {
        AudioClip audioClip = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(audioClip, 1f);

        // Leaves for the main scene; Escape also ends here when no panel is open.
        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_MAIN);
    }

}
