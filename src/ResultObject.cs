/*
 * Builds the end-of-game result screen for stage mode and the timed single-player styles, reading
 * and updating the shared hDataManager singleton. Awake picks the popup for the current mode.
 * Every activation runs SingleModeSet, which grants stars, stage progress, gold and best times,
 * sends leaderboard and achievement messages through hNetworkMessage, and saves once at the end.
 * Button handlers reset or load the next stage's settings into hDataManager, then load a scene.
 * Once iReviewCount is above 10000, most of them also request a full-screen ad. Multi mode skips
 * all scoring here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ResultObject : MonoBehaviour
{
    public GameObject ContinueObject;
    public GameObject ResultPopup;
    public GameObject ShineImg;
    public GameObject OneStar;
    public GameObject TwoStar;
    public GameObject ThreeStar;
    public GameObject gameManager;

    public GameObject moveText;
    public GameObject moveTextImg;
    public GameObject infinityImg;

    public GameObject StageStarImg;

    public GameObject SimulResultPopup;
    public GameObject StageSuccessBts;
    public GameObject StageFailBt;
    public GameObject _RewardAdBt;
    public GameObject _RewardAdBt2;

    public GameObject Simul_BestText;
    public GameObject Simul_CrtText;
    public GameObject ReviewPopup;

    /// <summary>
    /// Set from GameManager.SuccessCheck in SingleModeSet or by IsSuccess; a true value lets the
    /// one-star and progress reward through even when no moves are left.
    /// </summary>
    public bool isClear;

    public GameObject GoldLackObject;
    public GameObject shopObject;

    public GameObject ResultGoldText;
    public GameObject[] GoldImgs;

    public GameObject _missionImg;
    public Sprite[] _missionSprite;
    public GameObject _cubeSizeImg;
    public Sprite[] _sizeSprite;

    /// <summary>
    /// Blocks repeated NextStageBt presses; it is only cleared in Awake.
    /// </summary>
    bool isNextBtClick;

    void Awake()
    {
        isNextBtClick = false;

        // Stage mode keeps the default popup; every style that is neither stage nor multi swaps to
        // SimulResultPopup.
        if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Stage)
        {
        }
        else if (hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Multi)
        {
            ResultPopup.SetActive(false);
            SimulResultPopup.SetActive(true);
            // gameStyle - 1 and stage_cubeSize - 2 turn the mode values into array indexes, so a
            // cube size of 3 shows _sizeSprite[1].
            _missionImg.GetComponent<Image>().sprite = _missionSprite[hDataManager.getInstance.gameStyle - 1];
            _cubeSizeImg.GetComponent<Image>().sprite = _sizeSprite[hDataManager.getInstance.stage_cubeSize - 2];
        }
    }

    private void Start()
    {
        // Unity calls Start after the first OnEnable, so this replaces the isClear value computed
        // by that first SingleModeSet; later activations keep SingleModeSet's value.
        isClear = false;
    }

    private void OnEnable()
    {
        // OnEnable runs on each activation, so hiding and reshowing this object repeats
        // SingleModeSet with its rewards, network messages and save.
        if (hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Multi)
        {
            SingleModeSet();
        }
    }

    //스테이지는 ResultTimeText 에서 한다.
    void SingleModeSet()
    {
        // Both ad buttons are disabled while no rewarded ad is loaded, and enabled again once one
        // is. RewardADBt disables only the first button after use.
        _RewardAdBt.GetComponent<Button>().interactable = hDataManager.getInstance.bIsRewardADLoad;
        _RewardAdBt2.GetComponent<Button>().interactable = hDataManager.getInstance.bIsRewardADLoad;

        hDataManager.getInstance.bIsAI = false;


        // Success is read before any reward, because the one-star and progress block accepts a
        // solved cube even when the move count is not above zero.
        isClear = gameManager.GetComponent<GameManager>().SuccessCheck(false);
        // All three stars start hidden; the coroutines and the one-star branch below turn on only
        // the ones earned.
        OneStar.SetActive(false);
        TwoStar.SetActive(false);
        ThreeStar.SetActive(false);

        if (hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Multi && hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Stage)
        {
            // The save file for this size and style is deleted, and SimulResultTimeSetting records
            // the elapsed time before Simul_Hour, Simul_Min and Simul_Sec are zeroed, because that
            // method reads them.
            hDataManager.getInstance.DestroySimulationFile(hDataManager.getInstance.stage_cubeSize, hDataManager.getInstance.gameStyle - 1);
            SimulResultTimeSetting();
            // The review prompt appears after every timed run until it is answered, because either
            // ReviewPopup button raises iReviewCount to 15000 or more.
            if (hDataManager.getInstance.iReviewCount < 10000)
            {
                ReviewPopup.SetActive(true);
            }
            hDataManager.getInstance.Simul_Hour = 0;
            hDataManager.getInstance.Simul_Min = 0;
            hDataManager.getInstance.Simul_Sec = 0;
            // Each completed timed run adds one gold coin, with no gold display here.
            ++hDataManager.getInstance.iGold;
        }
        else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Stage)
        {
            // A higher stage_CurrentMoveCount earns more stars. With stage_ThreeStar 5,
            // stage_TwoStar 3 and a count of 4, the three-star check fails and the two-star check
            // passes. The count is also above 0, so one star is granted and the stored rating
            // becomes at least 2.
            int size = hDataManager.getInstance.stage_cubeSize - 2;
            if (hDataManager.getInstance.stage_CurrentMoveCount >= hDataManager.getInstance.stage_ThreeStar)
            {
                // Stored star counts are only raised, so a worse replay keeps the stage's best
                // rating.
                if (hDataManager.getInstance.iStageStars[size, hDataManager.getInstance.stage_stageNum[size]] < 3)
                {
                    hDataManager.getInstance.iStageStars[size, hDataManager.getInstance.stage_stageNum[size]] = 3;
                }
                // Stars appear in turn: the first at once, the second after 0.2 s, the third after
                // 0.4 s, each with the same sound.
                StartCoroutine("StartLater_Two");
            }
            else
            {
                ThreeStar.SetActive(false);
            }

            if (hDataManager.getInstance.stage_CurrentMoveCount >= hDataManager.getInstance.stage_TwoStar)
            {
                if (hDataManager.getInstance.iStageStars[size, hDataManager.getInstance.stage_stageNum[size]] < 2)
                {
                    hDataManager.getInstance.iStageStars[size, hDataManager.getInstance.stage_stageNum[size]] = 2;
                }
                StartCoroutine("StartLater_One");
            }
            else
            {
                TwoStar.SetActive(false);
            }

            // After ContinueBt the count is -200, so only a solved cube (isClear) can then grant
            // the star and progress.
            if (hDataManager.getInstance.stage_CurrentMoveCount > 0 || isClear == true)
            {
                // Progress only advances when iNextStage[size] equals the finished stage number
                // minus one, and then it becomes that stage number. Example: iNextStage 4 and
                // stage 5 moves progress to 5, while replaying stage 3 awards no progress and no
                // gold.
                if (hDataManager.getInstance.iNextStage[size] == (hDataManager.getInstance.stage_stageNum[size] - 1))
                {
                    hDataManager.getInstance.iNextStage[hDataManager.getInstance.stage_cubeSize - 2]++;
                    int iSum = 0;
                    // The leaderboard score is the progress total over all seven size slots,
                    // indexes 0 to 6.
                    for (int i = 0; i < 7; ++i)
                    {
                        iSum += hDataManager.getInstance.iNextStage[i];
                    }
                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_STAGE_RANK, iSum);
                    // The stage-one achievement is sent only when stage 1 is cleared for the first
                    // time at this size.
                    if (hDataManager.getInstance.stage_stageNum[hDataManager.getInstance.stage_cubeSize - 2] == 1)
                    {
                        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_Clear_1_stage);
                    }

                    // With iReviewCount below 10000 (unanswered), the prompt shows when progress
                    // reaches 5. After a No the count is 15000, still below 20000, so it shows
                    // again at 10. A Yes (25000) or a second No (20000) stops both prompts.
                    if (hDataManager.getInstance.iNextStage[hDataManager.getInstance.stage_cubeSize - 2] == 5 && hDataManager.getInstance.iReviewCount < 10000)
                    {
                        ReviewPopup.SetActive(true);
                    }
                    else if (hDataManager.getInstance.iNextStage[hDataManager.getInstance.stage_cubeSize - 2] == 10 && hDataManager.getInstance.iReviewCount < 20000)
                    {
                        ReviewPopup.SetActive(true);
                    }

                    // The gold panel and its three images show only on a first clear, matching the
                    // single coin added to iGold.
                    ResultGoldText.SetActive(true);
                    for (int i = 0; i < 3; ++i)
                    {
                        GoldImgs[i].SetActive(true);
                    }

                    ++hDataManager.getInstance.iGold;
                    ResultGoldText.GetComponent<Text>().text = "1";
                }
                else
                {
                    // Replays of cleared stages hide the gold reward.
                    ResultGoldText.SetActive(false);
                    for (int i = 0; i < 3; ++i)
                    {
                        GoldImgs[i].SetActive(false);
                    }
                }

                // Reaching this branch guarantees at least one stored star, after the two- and
                // three-star upgrades above.
                if (hDataManager.getInstance.iStageStars[size, hDataManager.getInstance.stage_stageNum[size]] < 1)
                {
                    hDataManager.getInstance.iStageStars[size, hDataManager.getInstance.stage_stageNum[size]] = 1;
                }
                AudioClip SuccessSound = Resources.Load<AudioClip>("sound/09");
                SoundManager.PlaySound(SuccessSound);
                OneStar.SetActive(true);
            }
            else
            {
                // A failed stage shows no star and no gold, and its stored rating is left
                // unchanged.
                OneStar.SetActive(false);
                ResultGoldText.SetActive(false);
                for (int i = 0; i < 3; ++i)
                {
                    GoldImgs[i].SetActive(false);
                }
            }
        }
        // One save at the end persists stars, progress, gold and best times for both the stage and
        // the timed branches.
        hDataManager.getInstance.SaveData();
    }
    void SimulResultTimeSetting()
    {
        // Times are compared in milliseconds, with Simul_Tick counted as hundredths: 0 h 1 min 2 s
        // with tick 34 gives 60000 + 2000 + 340 = 62340.
        int iResultTime = hDataManager.getInstance.Simul_Hour * 3600000 + hDataManager.getInstance.Simul_Min * 60000 + hDataManager.getInstance.Simul_Sec * 1000 + hDataManager.getInstance.Simul_Tick * 10;
        int iBestTime = hDataManager.getInstance.SimulationBestHour[hDataManager.getInstance.stage_cubeSize - 2, hDataManager.getInstance.gameStyle - 1] * 3600000 + hDataManager.getInstance.SimulationBestMin[hDataManager.getInstance.stage_cubeSize - 2, hDataManager.getInstance.gameStyle - 1] * 60000 + hDataManager.getInstance.SimulationBestSec[hDataManager.getInstance.stage_cubeSize - 2, hDataManager.getInstance.gameStyle - 1] * 1000 + hDataManager.getInstance.SimulationBestTick[hDataManager.getInstance.stage_cubeSize - 2, hDataManager.getInstance.gameStyle - 1] * 10;
        // A stored best hour of 99999 forces replacement whatever the comparison says; otherwise
        // only a strictly faster time replaces the record.
        if (iResultTime < iBestTime || hDataManager.getInstance.SimulationBestHour[hDataManager.getInstance.stage_cubeSize - 2, hDataManager.getInstance.gameStyle - 1] == 99999)
        {
            hDataManager.getInstance.SimulationBestHour[hDataManager.getInstance.stage_cubeSize - 2, hDataManager.getInstance.gameStyle - 1] = hDataManager.getInstance.Simul_Hour;
            hDataManager.getInstance.SimulationBestMin[hDataManager.getInstance.stage_cubeSize - 2, hDataManager.getInstance.gameStyle - 1] = hDataManager.getInstance.Simul_Min;
            hDataManager.getInstance.SimulationBestSec[hDataManager.getInstance.stage_cubeSize - 2, hDataManager.getInstance.gameStyle - 1] = hDataManager.getInstance.Simul_Sec;
            hDataManager.getInstance.SimulationBestTick[hDataManager.getInstance.stage_cubeSize - 2, hDataManager.getInstance.gameStyle - 1] = hDataManager.getInstance.Simul_Tick;
            // On a new record, the size 3 cube reports the Simul_2 to Simul_8 styles to their own
            // leaderboards. Every size from 2 to 8 reports Simul_1 runs and also stores that time
            // in the matching iNxNClearTime field.
            if (hDataManager.getInstance.stage_cubeSize == 2)
            {
                if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
                {
                    hDataManager.getInstance.i2x2ClearTime = iResultTime;
                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_2x2x2_RANK, iResultTime);

                }
            }
            else if (hDataManager.getInstance.stage_cubeSize == 3)
            {
                if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
                {
                    hDataManager.getInstance.i3x3ClearTime = iResultTime;
                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_3x3x3_RANK, iResultTime);
                }
                else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
                {
                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_3x3x3_MISSION2, iResultTime);
                }
                else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
                {
                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_3x3x3_MISSION3, iResultTime);
                }
                else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
                {
                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_3x3x3_MISSION4, iResultTime);
                }
                else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
                {
                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_3x3x3_MISSION5, iResultTime);
                }
                else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
                {
                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_3x3x3_MISSION6, iResultTime);
                }
                else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
                {
                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_3x3x3_MISSION7, iResultTime);
                }
                else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
                {
                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_3x3x3_MISSION8, iResultTime);
                }
            }
            else if (hDataManager.getInstance.stage_cubeSize == 4)
            {
                if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
                {
                    hDataManager.getInstance.i4x4ClearTime = iResultTime;
                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_4x4x4_RANK, iResultTime);
                }
            }
            else if (hDataManager.getInstance.stage_cubeSize == 5)
            {
                if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
                {
                    hDataManager.getInstance.i5x5ClearTime = iResultTime;
                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_5x5x5_RANK, iResultTime);
                }
            }
            else if (hDataManager.getInstance.stage_cubeSize == 6)
            {
                if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
                {
                    hDataManager.getInstance.i6x6ClearTime = iResultTime;
                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_6x6x6_RANK, iResultTime);
                }
            }
            else if (hDataManager.getInstance.stage_cubeSize == 7)
            {
                if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
                {
                    hDataManager.getInstance.i7x7ClearTime = iResultTime;
                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_7x7x7_RANK, iResultTime);
                }
            }
            else if (hDataManager.getInstance.stage_cubeSize == 8)
            {
                if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
                {
                    hDataManager.getInstance.i8x8ClearTime = iResultTime;
                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_8x8x8_RANK, iResultTime);
                }
            }
        }

        // Both labels use two-digit padded HH:MM:SS.TT, so 62340 ms displays as 00:01:02.34.
        Simul_BestText.GetComponent<Text>().text = hDataManager.getInstance.SimulationBestHour[hDataManager.getInstance.stage_cubeSize - 2, hDataManager.getInstance.gameStyle - 1].ToString("00") +
            ":" + hDataManager.getInstance.SimulationBestMin[hDataManager.getInstance.stage_cubeSize - 2, hDataManager.getInstance.gameStyle - 1].ToString("00") +
            ":" + hDataManager.getInstance.SimulationBestSec[hDataManager.getInstance.stage_cubeSize - 2, hDataManager.getInstance.gameStyle - 1].ToString("00") + "." +
            hDataManager.getInstance.SimulationBestTick[hDataManager.getInstance.stage_cubeSize - 2, hDataManager.getInstance.gameStyle - 1].ToString("00");
        Simul_CrtText.GetComponent<Text>().text = hDataManager.getInstance.Simul_Hour.ToString("00") +
            ":" + hDataManager.getInstance.Simul_Min.ToString("00") +
            ":" + hDataManager.getInstance.Simul_Sec.ToString("00") + "." +
            hDataManager.getInstance.Simul_Tick.ToString("00");

        // The size-clear achievement message is sent after every Simul_1 finish, whether or not it
        // set a record.
        if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
        {
            if (hDataManager.getInstance.stage_cubeSize == 2)
            {
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_2x2x2_Clear);
            }
            else if (hDataManager.getInstance.stage_cubeSize == 3)
            {
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_3x3x3_Clear);
            }
            else if (hDataManager.getInstance.stage_cubeSize == 4)
            {
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_4x4x4_Clear);
            }
            else if (hDataManager.getInstance.stage_cubeSize == 5)
            {
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_5x5x5_Clear);
            }
            else if (hDataManager.getInstance.stage_cubeSize == 6)
            {
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_6x6x6_Clear);
            }
            else if (hDataManager.getInstance.stage_cubeSize == 7)
            {
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_7x7x7_Clear);
            }
            else if (hDataManager.getInstance.stage_cubeSize == 8)
            {
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_8x8x8_Clear);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Rotation is scaled by frame time: 3 degrees times 60 per second turns the shine 180
        // degrees per second at any frame rate.
        ShineImg.GetComponent<RectTransform>().Rotate(new Vector3(0, 0, 3) * Time.deltaTime * 60.0f);
    }

    IEnumerator StartLater_Two()
    {
        // WaitForSecondsRealtime ignores Time.timeScale, so the star delays still run out when the
        // game is paused.
        yield return new WaitForSecondsRealtime(0.4f);
        AudioClip SuccessSound = Resources.Load<AudioClip>("sound/09");
        SoundManager.PlaySound(SuccessSound);
        ThreeStar.SetActive(true);
    }

    IEnumerator StartLater_One()
    {
        yield return new WaitForSecondsRealtime(0.2f);
        AudioClip SuccessSound = Resources.Load<AudioClip>("sound/09");
        SoundManager.PlaySound(SuccessSound);
        TwoStar.SetActive(true);
    }

    IEnumerator OneStarAppear()
    {

        // Each call does one step and then restarts itself by name: wait 0.02 s, rotate 20 degrees
        // and shrink by 0.1. When the scale reaches 1, it snaps scale to 1 and rotation to 0. From
        // scale 2 this takes about ten steps, roughly 0.2 s.
        yield return new WaitForSecondsRealtime(0.02f);
        //별의 크기를 작게 하며 회전
        RectTransform starTransForm = OneStar.GetComponent<RectTransform>();
        //스타 오브젝트의 회전 축을 중심으로 20도씩 돌린다.
        starTransForm.RotateAround(
            starTransForm.position,
            OneStar.transform.forward,
            20.0f);

        Vector3 currentScale = starTransForm.localScale;
        starTransForm.localScale =
            new Vector3(currentScale.x - 0.1f, currentScale.y - 0.1f, 1);
        //별의 크기가 원래 크기보다 작아지지 않도록 보정
        if (starTransForm.localScale.x <= 1)
        {
            starTransForm.localScale = new Vector3(1, 1, 1);
            starTransForm.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else
        {
            StartCoroutine("OneStarAppear");
        }
    }

    public void GoMainBt()
    {
        AudioClip BtSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(BtSound);
        hDataManager.getInstance.bIsAI = false;
        // The scene loads after 0.2 s of real time, but the ad request is sent at once, and only
        // once iReviewCount is above 10000, a level that ReviewPopup's buttons set.
        StartCoroutine(LoadMainScene());

        if (hDataManager.getInstance.iReviewCount > 10000)
        {
            //전면광고 
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHOWFULLAD, 0);
        }
    }

    public void GoStageSelectSceneBt()
    {
        AudioClip BtSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(BtSound);
        StartCoroutine(LoadStageSelectScene());

        if (hDataManager.getInstance.iReviewCount > 10000)
        {
            //전면광고 
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHOWFULLAD, 0);
        }
    }

    public void RetryBt()
    {
        AudioClip BtSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(BtSound);
        // A retry refills the move count from stage_MoveCount and zeroes all four timer fields
        // before the in-game scene reloads.
        hDataManager.getInstance.stage_CurrentMoveCount = hDataManager.getInstance.stage_MoveCount;
        hDataManager.getInstance.Simul_Hour = 0;
        hDataManager.getInstance.Simul_Min = 0;
        hDataManager.getInstance.Simul_Sec = 0;
        hDataManager.getInstance.Simul_Tick = 0;
        StartCoroutine(LoadIngameScene());

        if (hDataManager.getInstance.iReviewCount > 10000)
        {
            //전면광고 
            hNetworkMessage.getInstance.FullAdSoundOff(string.Empty);
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHOWFULLAD, 0);
        }
    }

    IEnumerator LoadIngameScene()
    {

        yield return new WaitForSecondsRealtime(0.2f);
        // Scenes are loaded by build index from e_SCENENUM.
        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_INGAME);
    }

    IEnumerator LoadMainScene()
    {
        yield return new WaitForSecondsRealtime(0.2f);
        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_MAIN);
    }

    IEnumerator LoadStageSelectScene()
    {
        yield return new WaitForSecondsRealtime(0.2f);
        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_STAGESELECT);
    }

    public void NextStageBt()
    {
        if (isNextBtClick)
            return;
        // Stage 500 is the last stage of a size.
        if (hDataManager.getInstance.stage_stageNum[hDataManager.getInstance.stage_cubeSize - 2] >= 500)
            return;

        isNextBtClick = true;
        AudioClip BtSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(BtSound);
        int size = hDataManager.getInstance.stage_cubeSize - 2;
        // The stage number advances before the lookup, so from stage 7 the row read is index 7,
        // which holds stage 8's data.
        hDataManager.getInstance.stage_stageNum[size]++;
        // Stage rows are 0-based: the new stage number - 1, as beforeStageBt reads them.
        int stageSequence = hDataManager.getInstance.stage_stageNum[hDataManager.getInstance.stage_cubeSize - 2] - 1;
        // GetStageData returns a comma-separated row, and fields 1 to 8 are parsed in a fixed
        // order while field 0 is not read. A short row or a malformed number throws, and by then
        // the stage number has already advanced.
        string curData = hDataManager.getInstance.GetStageData(hDataManager.getInstance.stage_cubeSize, stageSequence);
        string[] separatedData = curData.Split(',');
        // stage_cubeSize is overwritten from the row, so later size-based indexing uses the row's
        // value.
        hDataManager.getInstance.stage_cubeSize = int.Parse(separatedData[1]);
        hDataManager.getInstance.stage_shuffleCount = int.Parse(separatedData[2]);
        hDataManager.getInstance.stage_MoveCount = int.Parse(separatedData[3]);
        hDataManager.getInstance.stage_CurrentMoveCount = hDataManager.getInstance.stage_MoveCount;
        hDataManager.getInstance.stage_TwoStar = int.Parse(separatedData[4]);
        hDataManager.getInstance.stage_ThreeStar = int.Parse(separatedData[5]);
        hDataManager.getInstance.stage_fileName = int.Parse(separatedData[6]);
        hDataManager.getInstance.stage_ShuffleData = separatedData[7];
        hDataManager.getInstance.stage_warningNum = int.Parse(separatedData[8]);
        hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Stage;
        StartCoroutine(LoadIngameScene());

        if (hDataManager.getInstance.iReviewCount > 10000)
        {

            //전면광고 
            if (hDataManager.getInstance.nextSceneCount == 1)
            {
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHOWFULLAD, 0);
                hDataManager.getInstance.nextSceneCount = 0;
            }
            else
            {
                hDataManager.getInstance.nextSceneCount = 1;
            }
        }
    }

    public void ContinuePopupClose()
    {
        AudioClip BtSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(BtSound);
        // Closing the continue offer switches to the failure button and the plain result popup.
        StageSuccessBts.SetActive(false);
        StageFailBt.SetActive(true);
        ContinueObject.SetActive(false);
        ResultPopup.SetActive(true);
    }

    public void GoldLackYesBt()
    {
        GoldLackObject.SetActive(false);
        shopObject.SetActive(true);
    }

    public void GoldLackNoBt()
    {
        GoldLackObject.SetActive(false);
    }

    public void ContinueBt()
    {
        AudioClip BtSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(BtSound);
        // Continuing costs 400 gold; with less, only the shortage popup opens and nothing is
        // spent.
        if (hDataManager.getInstance.iGold < 400)
        {
            GoldLackObject.SetActive(true);
        }
        else
        {
            hDataManager.getInstance.iGold -= 400;
            hDataManager.getInstance.SaveData();
            // The move count becomes -200, and the move text gives way to a tinted infinity icon.
            // StarCheck is then sent by name to StageStarImg. Deactivating this object means the
            // next activation reruns SingleModeSet.
            hDataManager.getInstance.stage_CurrentMoveCount = -200;
            moveText.SetActive(false);
            moveTextImg.GetComponent<Image>().color = new Color(255 / 255f, 254 / 255f, 158 / 255f, 255 / 255f);
            infinityImg.SetActive(true);
            infinityImg.GetComponent<Image>().color = new Color(255 / 255f, 254 / 255f, 158 / 255f, 255 / 255f);
            StageStarImg.SendMessage("StarCheck");
            gameObject.SetActive(false);
        }
    }
    public void beforeStageBt()
    {
        // Stage 1 is the first stage of a size.
        if (hDataManager.getInstance.stage_stageNum[hDataManager.getInstance.stage_cubeSize - 2] <= 1)
            return;
        AudioClip BtSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(BtSound);
        // The stage number goes down before the lookup, so from stage 8 the row index is 6, which
        // holds stage 7's data.
        hDataManager.getInstance.stage_stageNum[hDataManager.getInstance.stage_cubeSize - 2]--;
        int stageSequence = hDataManager.getInstance.stage_stageNum[hDataManager.getInstance.stage_cubeSize - 2] - 1;
        string curData = hDataManager.getInstance.GetStageData(hDataManager.getInstance.stage_cubeSize, stageSequence);
        string[] separatedData = curData.Split(',');
        hDataManager.getInstance.stage_cubeSize = int.Parse(separatedData[1]);
        hDataManager.getInstance.stage_shuffleCount = int.Parse(separatedData[2]);
        hDataManager.getInstance.stage_MoveCount = int.Parse(separatedData[3]);
        hDataManager.getInstance.stage_CurrentMoveCount = hDataManager.getInstance.stage_MoveCount;
        hDataManager.getInstance.stage_TwoStar = int.Parse(separatedData[4]);
        hDataManager.getInstance.stage_ThreeStar = int.Parse(separatedData[5]);
        hDataManager.getInstance.stage_fileName = int.Parse(separatedData[6]);
        hDataManager.getInstance.stage_ShuffleData = separatedData[7];
        hDataManager.getInstance.stage_warningNum = int.Parse(separatedData[8]);
        hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Stage;
        // Unlike NextStageBt, this loads the scene at once, with no double-press guard, no delay
        // and no ad.
        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_INGAME);
    }

    public void IsSuccess()
    {
        // SingleModeSet replaces this flag with the SuccessCheck result on each activation.
        isClear = true;
    }

    public void SimulRetry()
    {
        hDataManager.getInstance.Simul_Hour = 0;
        hDataManager.getInstance.Simul_Min = 0;
        hDataManager.getInstance.Simul_Sec = 0;
        hDataManager.getInstance.Simul_Tick = 0;
        // A timed retry zeroes the timer and clears the stage fields: stage number 0, no shuffle
        // count, no move count and null shuffle data.
        hDataManager.getInstance.stage_stageNum[hDataManager.getInstance.stage_cubeSize - 2] = 0;
        hDataManager.getInstance.stage_shuffleCount = 0;
        hDataManager.getInstance.stage_CurrentMoveCount = 0;
        hDataManager.getInstance.stage_ShuffleData = null;

        StartCoroutine(LoadIngameScene());
    }

    public void RewardADBt()
    {
        AudioClip BtSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(BtSound);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_REWARDAD_SHOW, 0);
        // Marks the ad as used, so the next SingleModeSet leaves both ad buttons disabled until
        // hDataManager's flag is set again.
        hDataManager.getInstance.bIsRewardADLoad = false;
        _RewardAdBt.GetComponent<Button>().interactable = false;
    }

    public void RetryMulti()
    {
    }
}
