/*
 * Drives the in-game pause menu and its Retry and Exit confirmations. PauseBtClick freezes scaled
 * time and swaps the banner ad for the middle ad. ContinueBt reverses both. Retry and Exit reset
 * or save progress by game style, then load the next scene after a 0.2 s real-time wait. Each
 * button plays the same click sound first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class PauseBt : MonoBehaviour {

    // Popup Object
    public GameObject PausePopup;
    public GameObject PauseObject;
    public GameObject RetryPopup;
    public GameObject ExitPopup;

    // BGMEffect
    public Sprite BGMOnSprite;
    public Sprite BGMOffSprite; 
    public Sprite EffectOnSprite;
    public Sprite EffectOffSprite;

    public GameObject _SuccessShine;



    // Use this for initialization
    void Start () {
        
    }

    //#################################################
    #region Popup Object
    public void PauseBtClick()
    {
        // Pausing is refused while _SuccessShine is active.
        if(_SuccessShine.activeSelf)
        {
            return;
        }
        AudioClip PopupSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(PopupSound, 1f);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEBANDAD, 0);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHOWMIDAD, 0);

        // Timescale 0 freezes scaled time. Every wait in this class uses real time, so it still
        // finishes while paused.
        Time.timeScale = 0;
        PauseObject.SetActive(true);
        PausePopup.SetActive(true);
        // Both confirmations are hidden, so the menu always reopens on the main pause popup.
        RetryPopup.SetActive(false);
        ExitPopup.SetActive(false);
    }
    #endregion


    //#################################################

    #region Pause Button Object
    public void RetryBt()
    {
        AudioClip PopupSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(PopupSound, 1f);
        PausePopup.SetActive(false);
        RetryPopup.SetActive(true);
    }


    public void ExitBt()
    {
        AudioClip PopupSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(PopupSound, 1f);
        PausePopup.SetActive(false);
        ExitPopup.SetActive(true);
    }


    public void ContinueBt()
    {
        AudioClip PopupSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(PopupSound, 1f);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEMIDAD, 0);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHOWBANDAD, 0);

        // Restores normal time before closing; the object being closed holds the whole pause UI.
        Time.timeScale = 1;
        PauseObject.SetActive(false);

    }
    #endregion



    //#################################################

    #region Retry Popup Object
    public void RetryPopupYes()
    {
        AudioClip PopupSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(PopupSound, 1f);

        // Time is restored before the reload so the new scene does not start frozen.
        Time.timeScale = 1;

        if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Stage)
        {
            // 현재 이동량 초기화
            hDataManager.getInstance.stage_CurrentMoveCount = hDataManager.getInstance.stage_MoveCount;
        }
        // 시뮬레이션만 시간 초기화
        else if (hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Multi)
        {

            hDataManager.getInstance.Simul_Hour = 0;
            hDataManager.getInstance.Simul_Min = 0;
            hDataManager.getInstance.Simul_Sec = 0;
            hDataManager.getInstance.Simul_Tick = 0;
            // Index 7 of stage_stageNum is cleared along with the shuffle state.
            hDataManager.getInstance.stage_stageNum[7] = 0;
            hDataManager.getInstance.stage_shuffleCount = 0;
            hDataManager.getInstance.stage_CurrentMoveCount = 0;
            hDataManager.getInstance.stage_ShuffleData = null;
            // The timer object is optional in the scene, so it is only reset when found.
            if (GameObject.FindObjectOfType<TimerText>() != null)
            {
                GameObject.FindObjectOfType<TimerText>().isStart = false;
                GameObject.FindObjectOfType<TimerText>()._tick = 0;
            }
            hDataManager.getInstance.Simul_Hour = 0;
            hDataManager.getInstance.Simul_Min = 0;
            hDataManager.getInstance.Simul_Sec = 0;
            // The saved simulation for this cube size is deleted; its slot is gameStyle - 1, the
            // same slot used by SaveSimulationTime in ExitPopupYes.
            hDataManager.getInstance.DestroySimulationFile(hDataManager.getInstance.stage_cubeSize, hDataManager.getInstance.gameStyle - 1);
        }

        // A full-screen ad is shown only when iReviewCount is above 10000.
        if (hDataManager.getInstance.iReviewCount > 10000)
        {
            hNetworkMessage.getInstance.FullAdSoundOff(string.Empty);
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHOWFULLAD, 0);
        }

        // The 0.2 s real-time delay gives the click sound and the ad messages a moment before the
        // scene is replaced.
        StartCoroutine(LoadIngameScene());
    }

    public void RetryPopupNo()
    {
        AudioClip PopupSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(PopupSound, 1f);

        // Going back returns to the main pause popup; the game stays paused.
        RetryPopup.SetActive(false);
        PausePopup.SetActive(true);

    }
    #endregion



    //#################################################

    #region Exit Popup Object
    public void ExitPopupYes()
    {
        AudioClip PopupSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(PopupSound, 1f);

        Time.timeScale = 1;

        // Only the middle ad is hidden here; the banner is not shown again.
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEMIDAD, 0);

        // 커스텀일때만 자동저장
        if (hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Multi && hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Stage)
        {
            // For simulation styles, GameManager is called before the save. The save stores the
            // current time, cube size, shuffle data and move count in slot gameStyle - 1.
            GameObject.FindObjectOfType<GameManager>().Simul_RetryCall();
            hDataManager.getInstance.SaveSimulationTime(
            hDataManager.getInstance.Simul_Hour,
            hDataManager.getInstance.Simul_Min,
            hDataManager.getInstance.Simul_Sec,
            hDataManager.getInstance.Simul_Tick,
            hDataManager.getInstance.stage_cubeSize,
            hDataManager.getInstance.stage_ShuffleData,
            hDataManager.getInstance.stage_CurrentMoveCount,
            hDataManager.getInstance.gameStyle - 1);
        }

        // Stage players go back to stage selection; every other style goes to the main scene.
        if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Stage)
        {
            StartCoroutine(LoadStageSelectScene());
        }
        else
        {
            StartCoroutine(LoadMainScene());
        }

        // This ad message is sent after the scene load is scheduled, but the load waits 0.2 s, so
        // the message goes out first.
        if (hDataManager.getInstance.iReviewCount > 10000)
        {
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHOWFULLAD, 0);
        }
    }


    public void ExitPopupNo()
    {
        AudioClip PopupSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(PopupSound, 1f);

        // Cancelling the exit returns to the pause popup without changing time or ads.
        ExitPopup.SetActive(false);
        PausePopup.SetActive(true);



    }
    #endregion
    //#################################################
    #region LoadScene
    IEnumerator LoadIngameScene()
    {
        // Real time is used because these loads can start from the paused menu.
        yield return new WaitForSecondsRealtime(.2f);

        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_INGAME);
    }

    IEnumerator LoadMainScene()
    {
        yield return new WaitForSecondsRealtime(.2f);

        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_MAIN);
    }

    IEnumerator LoadStageSelectScene()
    {
        yield return new WaitForSecondsRealtime(.2f);

        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_STAGESELECT);
    }
    #endregion
}
