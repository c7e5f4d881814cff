/*
 * Shows the multiplayer waiting panel in its loading, paired-popup or matched state by toggling
 * the black panel, loading popup, success background and cancel button. MatchingSuccess fills in
 * the player name, own flag and opponent name, then marks the scene's WaitingFlagMove as
 * connected. AIMatching sets an AI opponent name and a random nation before calling it. The
 * LoadSceneMultiPlay coroutine waits, sets multiplayer style with cube size 3, and loads the
 * in-game scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MultiWaitingObject : MonoBehaviour {
    public GameObject BlackPanel;
    public GameObject LoadingPopup;
    public GameObject cancelBt;
    public GameObject matchingSuccessbg;
    public GameObject myFlag;
    public GameObject myName;
    public GameObject oppName;
    void Start() {
        
    }

    void Update() {

    }

    public void LoadingOn() {
        BlackPanel.SetActive(true);
        LoadingPopup.SetActive(true);
        matchingSuccessbg.SetActive(false);
        cancelBt.SetActive(false);
    }
    public void LoadingOff() {
        BlackPanel.SetActive(false);
        LoadingPopup.SetActive(false);
        matchingSuccessbg.SetActive(false);
        cancelBt.SetActive(false);
    }

    public void PopupOn() {
        myName.GetComponent<Text>().text = "ME";
        BlackPanel.SetActive(true);
        LoadingPopup.SetActive(false);
        matchingSuccessbg.SetActive(true);
        cancelBt.SetActive(true);
    }

    public void MatchingFail() {
        BlackPanel.SetActive(false);
        LoadingPopup.SetActive(false);
    }
    public void MatchingSuccess() {

        LoadingPopup.SetActive(false);
        cancelBt.SetActive(false);
        myName.GetComponent<Text>().text = "ME";

        // The flag sprite path comes from the player's nation code. When no resource matches, the
        // "none" flag is used.
        Sprite tempSprite = Resources.Load<Sprite>("Sprites/Flag/middle/" + hDataManager.getInstance.sNation);

        if(tempSprite == null) {
            myFlag.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Flag/middle/none");
        }
        else {
            myFlag.GetComponent<Image>().sprite = tempSprite;
        }

        // An empty opponent name is shown as "OPPONENT".
        if (hDataManager.getInstance.sOppName != string.Empty) {
            oppName.GetComponent<Text>().text = hDataManager.getInstance.sOppName;
        }
        else {
            oppName.GetComponent<Text>().text = "OPPONENT";
        }
        // The connected flag is set on the first WaitingFlagMove found in the scene.
        FindObjectOfType<WaitingFlagMove>().IsConnected = true;
    }

    IEnumerator LoadSceneMultiPlay() {

        // The real-time wait is unaffected by Time.timeScale, so a paused timescale still loads
        // after 1.5 s.
        yield return new WaitForSecondsRealtime(1.5f);

        hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Multi;
        hDataManager.getInstance.stage_cubeSize = 3;

        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_INGAME);
    }

    public void AIMatching() {
        hDataManager.getInstance.sOppName = hNetworkMessage.getInstance.GetAIName();

        // The integer Random.Range excludes its upper bound, so ranNum is 1..4 and each of the
        // four nations has a 1-in-4 chance.
        int ranNum = Random.Range(1, 5);
        if (ranNum == 1) {
            hDataManager.getInstance.sOppNation = "us";
        }
        else if (ranNum == 2) {
            hDataManager.getInstance.sOppNation = "gb";
        }
        else if (ranNum == 3) {
            hDataManager.getInstance.sOppNation = "au";
        }
        else {
            hDataManager.getInstance.sOppNation = "ca";
        }

        hDataManager.getInstance.bIsAI = true;
        MatchingSuccess();
    }
}
