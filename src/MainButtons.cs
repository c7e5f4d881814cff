/*
 * Runs the main menu scene. Awake clears the opponent-left flag and sets the game style to stage.
 * It then shows either the cross popup or the banner ad, disables the reward-ad button while no
 * reward ad is loaded, opens the daily popup when the stored join date is not today, and starts
 * the background music. Start zeroes the simulation timer and alternates which social button is
 * shown. Update sends each Escape press to the first open popup in a fixed priority order. The
 * public methods are button handlers: they play a click sound, then toggle a panel, load a scene
 * or send a message through hNetworkMessage.JniMessage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainButtons : MonoBehaviour {
    public GameObject CrossPopup;
    public GameObject googleObject;
    public GameObject optionObject;
    public GameObject ExitObject;
    public GameObject GdprPopup;
    public GameObject RewardAdBt;
    public GameObject youtubeBt;
    public GameObject facebookBt;

    public Sprite BGMOnSprite;
    public Sprite BGMOffSprite;
    public Sprite EffectOnSprite;
    public Sprite EffectOffSprite;

    public GameObject _RewardObject;
    public GameObject _multiMatchingObject;
    public GameObject _multiCancelBt;
    public GameObject _threeSizePopup;
    public GameObject _otherSizePopup;
    public GameObject _simulationBt;
    public GameObject _shopObject;
    public GameObject _EveryDayPopup;


    private void Awake() {
        hNetworkMessage.getInstance.isOppLeft = false;
        hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Stage;
        // bIsCross is a one-shot flag, cleared here, so a later return to this scene skips the
        // cross check. When the cross popup is not shown, both paths end the same way: the mid ad
        // is hidden and the banner ad is shown.
        if(hDataManager.getInstance.bIsCross == true) {
            hDataManager.getInstance.bIsCross = false;
            if (CrossManager.Instance.getCrossOn()) {
                CrossPopup.gameObject.SetActive(true);
            }
            else {
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEMIDAD);
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHOWBANDAD);
            }
        }
        else {
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEMIDAD);
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHOWBANDAD);
        }

        // Nothing in this class re-enables the button. RewardADShow also disables it and clears
        // bIsRewardADLoad, so it stays disabled on re-entry until that flag is set true again.
        if(hDataManager.getInstance.bIsRewardADLoad == false) {
            RewardAdBt.GetComponent<Button>().interactable = false;
        }

        // Today's local date is compared field by field with the stored last-join date. Any
        // difference opens the daily popup, e.g. the same month and day in a different year. This
        // method does not write the stored date.
        int year = System.DateTime.Now.Year;
        int month = System.DateTime.Now.Month;
        int day = System.DateTime.Now.Day;

        if (year != hDataManager.getInstance.iRecentJoinYear
            || month != hDataManager.getInstance.iRecentJoinMonth
            || day != hDataManager.getInstance.iRecentJoinDay) {
            _EveryDayPopup.SetActive(true);
        }

        AudioClip bgmSound = Resources.Load<AudioClip>("sound/00");
        SoundManager.PlayBGM(bgmSound);
    }

    void Start() {
        // All four simulation timer fields are zeroed every time this scene starts.
        hDataManager.getInstance.Simul_Hour = 0;
        hDataManager.getInstance.Simul_Min = 0;
        hDataManager.getInstance.Simul_Sec = 0;
        hDataManager.getInstance.Simul_Tick = 0;
        // IsYoutube flips on every Start, so the menu alternates between the two buttons. If the
        // last visit showed facebook and set the flag true, this visit shows youtube and sets it
        // false.
        if (hDataManager.getInstance.IsYoutube == true) {
            youtubeBt.SetActive(true);
            facebookBt.SetActive(false);
            hDataManager.getInstance.IsYoutube = false;
        }
        else {
            youtubeBt.SetActive(false);
            facebookBt.SetActive(true);
            hDataManager.getInstance.IsYoutube = true;
        }
    }

    void Update() {
        // Each Escape press is handled by exactly one popup, chosen in this order. While the GDPR
        // popup is open the key is ignored entirely. The multi-match popup reacts only while its
        // cancel button is visible. With nothing open, Escape opens the exit prompt through
        // CloseAppBt, and with the exit prompt open it acts as No.
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (GdprPopup.activeSelf == true) {
                return;
            }
            else if (CrossPopup.activeSelf == true) {
                CrossPopup.GetComponent<CrossPopup>().backkey();
            }
            else if (ExitObject.activeSelf == true) {
                ExitNoBt();
            }
            else if(_EveryDayPopup.activeSelf == true) {
                _EveryDayPopup.GetComponent<EveryDayPopup>().OKBt();
            }
            else if (_multiMatchingObject.activeSelf == true && _multiCancelBt.activeSelf == true) {
                _multiMatchingObject.GetComponent<WaitingFlagMove>().MultiCancelBt();
            }
            else if (_shopObject.activeSelf == true) {
                _shopObject.GetComponent<InappListText>().ShopClose();
            }
            else if (_threeSizePopup.activeSelf == true) {
                _threeSizePopup.SetActive(false);
            }
            else if (_otherSizePopup.activeSelf == true) {
                // The other-size popup is closed through SimulationBt.SimulationClose rather than
                // by deactivating it here.
                _simulationBt.GetComponent<SimulationBt>().SimulationClose();
            }
            else if (_RewardObject.activeSelf == true) {
                _RewardObject.GetComponent<RewardPopup>().Close();
            }
            else if (optionObject.activeSelf == true) {
                optionObject.GetComponent<OptionSlideBt>().Close();
            }
            else if (googleObject.activeSelf == true) {
                googleObject.GetComponent<GoogleSlideBt>().Close();
            }
            else {
                CloseAppBt();
            }
        }
    }
    public void ThreeSizeBtClick() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);
        _threeSizePopup.SetActive(true);
    }
    public void ThreeSizeBtClose() {
        _threeSizePopup.SetActive(false);
    }
    public void MoreGameCall() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEMIDAD);
        // The mid ad is hidden either way. The more-games scene loads only when MoreManager
        // reports its view is ready; otherwise MSG_PELRITECLINK is sent instead.
        if (MoreManager.Instance.isMoreViewOk()) {
            SceneManager.LoadScene((int)e_SCENENUM.eSCENE_MOREGAMES);
        }
        else {
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_PELRITECLINK);
        }
        
    }
    public void ShareBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);

        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHARE_LINK);
    }
    public void GoogleSlideBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/03");
        SoundManager.PlaySound(buttonSound, 1f);
        googleObject.SetActive(true);
    }
    public void OptionSlideBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/03");
        SoundManager.PlaySound(buttonSound, 1f);

        optionObject.SetActive(true);
    }
    public void AchievementViewBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_VIEW);
    }
    
    public void LeaderBoardViewBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_VIEW);
    }
    public void RewardBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);

        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_REWARD);
    }
    public void YoutubeBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_YOUTUBE_LINK);
    }
    public void FaceBookBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_FACEBOOK_LINK);
    }

    public void ReviewBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_REVIEW);
    }
    public void HelpBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);
        // The current language code goes as the second argument.
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HELP_LINK, hDataManager.getInstance.iLanguageCode);
    }
    public void GDPRBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);
        GdprPopup.SetActive(true);
    }
    public void StageSelectBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);
        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_STAGESELECT);
    }
    /// <summary>
    /// Opening the exit prompt swaps the banner ad for the mid ad. ExitNoBt swaps them back, so the
    /// two methods must stay paired.
    /// </summary>
    public void CloseAppBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);

        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEBANDAD);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHOWMIDAD);

        ExitObject.SetActive(true);
    }
    public void ExitYesBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);
        // Application.Quit has no effect in the Unity editor.
        Application.Quit();
    }
    public void ExitNoBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEMIDAD);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHOWBANDAD);

        ExitObject.SetActive(false);
    }
    
    public void RewardADShow() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);

        // The button is disabled and the loaded flag cleared before the ad is requested, so one
        // loaded ad gets one press. Awake keeps the button disabled on re-entry while the flag
        // stays false.
        RewardAdBt.GetComponent<Button>().interactable = false;
        hDataManager.getInstance.bIsRewardADLoad = false;
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_REWARDAD_SHOW);
    }
    public void InappPurchase(int kind) {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);
        // The purchase kind is sent as the second argument, together with a numeric message code.
        hNetworkMessage.getInstance.JniMessage(125, kind);
    }

    public void GooSignBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_GOOGLELOGIN);
    }
    public void MultiLoadScene() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);
        // Only the banner is hidden and MSG_MULTIGAME sent; no scene is loaded here.
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEBANDAD);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MULTIGAME);
    }

    /// <summary>
    /// The popup is activated before a panel is chosen. Its OnEnable hides both panels, so setting
    /// the panel first and then activating would hide the one just shown. If the popup is already
    /// active, OnEnable does not run and the chosen panel method alone decides which panel shows.
    /// </summary>
    public void SetRewardObject(bool isSuccess, int value) {
        if(isSuccess == true) {
            _RewardObject.SetActive(true);
            _RewardObject.GetComponent<RewardPopup>().SetRewardSuccessPopup(value);
        }
        else {
            _RewardObject.SetActive(true);
            _RewardObject.GetComponent<RewardPopup>().SetRewardFailPopup();
        }
    }
}
