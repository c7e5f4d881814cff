/*
 * Shows the end-of-match popup for multiplayer and handles the rematch handshake. SetResultPopup
 * runs at most once while the multi popup is open. It updates and saves the counters, picks the
 * win, lose or draw art, and may disable the retry button. MultiRetryBt and RecvOppRetry each set
 * one retry flag. Update reloads the in-game scene once both flags are true. When the opponent
 * asks first, the retry button pulses until OppLeft stops it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MultiResultObject : MonoBehaviour {

    public GameObject _BlackPanel;
    public GameObject _ContinuePopup;
    public GameObject _ResultPopup_stage;
    public GameObject _ResultPopup_Simul;
    public GameObject _ResultPopup_Multi;

    // Win Lose Img
    public GameObject _WinLoseTextImg;
    public Sprite winImg;
    public Sprite loseImg;
    public Sprite drawImg;

    // count
    public GameObject _winCount;
    public GameObject _loseCount;

    public GameObject[] goldImgs;

    // Retry
    public GameObject _RetryBt;
    // 0 win, 1 lose, 2 draw
    bool _isOppRetry;
    bool _isMeRetry;

    /// <summary>
    /// Flips on each pulse, so the retry button alternates between scale 1.2 and 1.0.
    /// </summary>
    bool btSizeScale;

    public bool isOppLeft;

	// Use this for initialization
	void Start () {
        _isOppRetry = false;
        _isMeRetry = false;
        btSizeScale = false;
    }

    /// <summary>
    /// result is 0 for a win, 1 for a loss and 2 for a draw; any other value changes only the
    /// counts and the save.
    /// </summary>
    public void SetResultPopup(int result)
    {
        // A second result, for example a time-out after an exit, is dropped, so the counters and
        // the save change only once.
        if (_ResultPopup_Multi.activeSelf)
        {
            return;
        }

        _BlackPanel.SetActive(true);
        _ContinuePopup.SetActive(false);
        _ResultPopup_stage.SetActive(false);
        _ResultPopup_Simul.SetActive(false);

        _ResultPopup_Multi.SetActive(true);

        // Play count rises for every call that gets past the guard, including draws and unknown
        // codes.
        hDataManager.getInstance.iMultiPlayCount++;

        if (result == 0)
        {
            // The success message is sent only in real multiplayer style, but gold, the win count
            // and the achievements update for every win.
            if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi)
            {
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SUCCESS, 0);
            }
            hDataManager.getInstance.iGold++;
            hDataManager.getInstance.iMultiPlayWinCount++;

            SetWinPopup();

            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_First_Multiplayer_Win);
            // The running win total goes with the 50-win and 100-win records.
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_Win_multiplayer_50_times, hDataManager.getInstance.iMultiPlayWinCount);
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_Win_multiplayer_100_times, hDataManager.getInstance.iMultiPlayWinCount);
        }
        else if (result == 1)
        {
            hDataManager.getInstance.iMultiPlayLoseCount++;
            SetLosePopup();
        }
        else if (result == 2)
        {
            SetDrawPopup();
        }

        _winCount.GetComponent<Text>().text = hDataManager.getInstance.iMultiPlayWinCount.ToString();
        _loseCount.GetComponent<Text>().text = hDataManager.getInstance.iMultiPlayLoseCount.ToString();

        hDataManager.getInstance.SaveData();

        // Against the AI, or after the opponent has left, a rematch is impossible, so the retry
        // button is disabled.
        if(hDataManager.getInstance.bIsAI)
        {
            GameObject.FindObjectOfType<CubeAIMove>().StopAIMove();
            _RetryBt.GetComponent<Button>().interactable = false;
        }
        else if(hNetworkMessage.getInstance.isOppLeft)
        {
            _RetryBt.GetComponent<Button>().interactable = false;
        }
        // Reset after reading so the next result does not see a stale departure.
        hNetworkMessage.getInstance.isOppLeft = false;
    }

    // Update is called once per frame
    void Update () {
        // Checked every frame; neither flag is cleared here, so the condition stays true until the
        // scene changes.
        if (_isMeRetry && _isOppRetry)
        {
            SceneManager.LoadScene((int)e_SCENENUM.eSCENE_INGAME);
        }
	}




    public void SetWinPopup()
    {
        _WinLoseTextImg.GetComponent<Image>().sprite = winImg;
    }

    public void SetLosePopup()
    {
        _WinLoseTextImg.GetComponent<Image>().sprite = loseImg;
        // Lose and draw both hide the gold images, so goldImgs needs at least 4 entries.
        for (int i = 0; i < 4; i++)
        {
            goldImgs[i].SetActive(false);
        }
    }

    public void SetDrawPopup()
    {
        _WinLoseTextImg.GetComponent<Image>().sprite = drawImg;
        for (int i = 0; i < 4; i++)
        {
            goldImgs[i].SetActive(false);
        }
    }


    public void MultiRetryBt()
    {
        if (_isMeRetry)
        {
            return;
        }

        _isMeRetry = true;
        // -1 tells the other side that no new map was chosen, which RecvOppRetry ignores because
        // it is not above 0.
        int mapKind = -1;

        if(!_isOppRetry)
        {
            // Only the first player to ask picks the map. Random.Range with ints excludes the
            // upper bound, giving 10 to 99.
            mapKind = Random.Range(10, 100);
            hDataManager.getInstance.iMultiDataKind = mapKind;
        }

        // The message is sent either way, carrying the chosen map or -1 when the opponent asked
        // first.
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_RETRY, mapKind);
    }

    public void RecvOppRetry(int mapKind)
    {
        if(_isOppRetry)
        {
            return;
        }

        // Adopt the opponent's map only if they chose one, that is, if they asked before this
        // player.
        if(mapKind > 0)
        {
            hDataManager.getInstance.iMultiDataKind = mapKind;
        }

        _isOppRetry = true;
        // Started by name so that OppLeft can stop it with StopCoroutine using the same string.
        StartCoroutine("OppCubeShuffle");
    }

    public void OppLeft()
    {
        StopCoroutine("OppCubeShuffle");
        _RetryBt.GetComponent<Button>().interactable = false;
    }


    public void RetryButtonInter()
    {
        _RetryBt.GetComponent<Button>().interactable = false;
    }



    IEnumerator OppCubeShuffle()
    {
        // Uses real time, so the pulse keeps going even if Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(0.2f);

        if(btSizeScale)
        {
            btSizeScale = false;
            _RetryBt.GetComponent<RectTransform>().localScale = new Vector3(1.2f, 1.2f, 1f);
        }
        else
        {
            btSizeScale = true;
            _RetryBt.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1f);
        }

        // Each pass schedules the next, giving a 0.2 s pulse until it is stopped by name or the
        // object is disabled.
        StartCoroutine("OppCubeShuffle");
    }
}
