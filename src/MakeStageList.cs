/*
 * Builds a scrollable column of 100 stage buttons at Start, five per row, in a snaking order. It
 * sizes the content to fit and scrolls it so the rows near m_iClearStage are in view. Each
 * button's click handler reads that stage's comma-separated record from hDataManager, copies the
 * parsed values into hDataManager's stage fields, and loads the in-game scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MakeStageList : MonoBehaviour
{
    public int m_iClearStage;
    private int m_iStageListNum = 100;
    private bool isScroll;
    List<GameObject> stageBtList = new List<GameObject>();
    void Start()
    {
        Vector2 tempsize = GetComponent<RectTransform>().sizeDelta;
        // The height is rows × 170 plus 70. With 100 stages that is 20 rows, so 20 × 170 + 70 =
        // 3470.
        GetComponent<RectTransform>().sizeDelta = new Vector2(tempsize.x, m_iStageListNum / 5 * 170 + 70);
        for (int i = 0; i < m_iStageListNum; ++i) {
            int StageName = i + 1;
            GameObject stageBt = (GameObject)Instantiate(Resources.Load("Prefabs/Button"));
            stageBt.transform.SetParent(transform);

            // Even rows keep the column offset and odd rows negate it, so the numbering snakes
            // back and forth. The offset (i%5)-2 runs -2..2, and
            // (Screen.width/5f)*(720f/Screen.width) reduces to 144, giving x from -288 to 288. For
            // i=6 (row 1, column 1): -(-1 × 144) = 144. Rows step up by 170 from row 0 at 0 - 1735
            // + 70 = -1665.
            if ((i / 5) % 2 == 0) {
                stageBt.GetComponent<RectTransform>().localPosition = 
                    new Vector3(((i % 5) - 2) * (Screen.width / 5f) * (720f / Screen.width), i / 5 * 170 - GetComponent<RectTransform>().sizeDelta.y / 2 + 70, 0);
            }
            else {
                stageBt.GetComponent<RectTransform>().localPosition =
                    new Vector3(-(((i % 5) - 2) * (Screen.width / 5f) * (720f / Screen.width)), i / 5 * 170 - GetComponent<RectTransform>().sizeDelta.y / 2 + 70, 0);
            }

            stageBt.name = i.ToString();
            stageBt.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            stageBt.transform.GetChild(0).GetComponent<Text>().text = StageName.ToString();
            // StageName is declared inside the loop, so each listener captures its own 1-based
            // number rather than the shared loop variable.
            stageBt.GetComponent<Button>().onClick.AddListener(() => { GoInGame(StageName); });
            stageBtList.Add(stageBt);
        }
        Vector3 temp = GetComponent<RectTransform>().localPosition;
        // The content starts at height/2 - 425; for 100 stages that is 1735 - 425 = 1310.
        GetComponent<RectTransform>().localPosition = new Vector3(temp.x, GetComponent<RectTransform>().sizeDelta.y / 2 - 425, temp.z);
        // The target is clamped to 5..80: at or below 5 it uses 5, and at or above 80 it uses 80.
        if(m_iClearStage < m_iStageListNum - 20 && m_iClearStage > 5) {
            GoStageList(m_iClearStage);
        }
        else if(m_iClearStage <= 5) {
            GoStageList(5);
        }
        else if(m_iClearStage >= m_iStageListNum-20) {
            GoStageList(m_iStageListNum - 20);
        }
        else {
            GoStageList(5);
        }
    }

    void Update() {
        
    }

    void GoStageList(int stageNum) {
        Vector3 temp = GetComponent<RectTransform>().localPosition;
        // Every five stages past 5 lower the content by one 170-unit row, using integer division.
        // Stage 37: (37-5)/5 = 6 rows, so y = 1310 - 1020 = 290.
        GetComponent<RectTransform>().localPosition = new Vector3(temp.x, GetComponent<RectTransform>().sizeDelta.y / 2 - 425 - (stageNum - 5) / 5 * 170, temp.z);
    }

    public void GoInGame(int stageNum) {
        // The stage table is 0-based, hence stageNum-1. Fields 1 to 8 are read and field 0 is not
        // used here. int.Parse throws on a non-numeric field.
        string stageData = hDataManager.getInstance.GetStageData(1, stageNum-1);
        string[] stageFields = stageData.Split(',');

        hDataManager.getInstance.stage_cubeSize = int.Parse(stageFields[1]);
        // The stage number is stored per cube size at index size-2, so size 3 goes to index 1.
        hDataManager.getInstance.stage_stageNum[hDataManager.getInstance.stage_cubeSize - 2] = stageNum;
        hDataManager.getInstance.stage_shuffleCount = int.Parse(stageFields[2]);
        hDataManager.getInstance.stage_MoveCount = int.Parse(stageFields[3]);
        // The current move count starts at the stage's full allowance.
        hDataManager.getInstance.stage_CurrentMoveCount = hDataManager.getInstance.stage_MoveCount;
        hDataManager.getInstance.stage_TwoStar = int.Parse(stageFields[4]);
        hDataManager.getInstance.stage_ThreeStar = int.Parse(stageFields[5]);
        hDataManager.getInstance.stage_fileName = int.Parse(stageFields[6]);
        hDataManager.getInstance.stage_ShuffleData = stageFields[7];
        hDataManager.getInstance.stage_warningNum = int.Parse(stageFields[8]);

        hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Stage;
        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_INGAME);
    }

    public void Test()
    {
    }
    IEnumerator MakeFunc() {

        yield return new WaitForSecondsRealtime(3.0f);

        isScroll = false;

        for(int i=0; i<stageBtList.Count; ++i) {
            if(stageBtList[i].GetComponent<RectTransform>().position.y < 0) {
                stageBtList[i].SetActive(false);
            }
            else if(stageBtList[i].GetComponent<RectTransform>().position.y > Screen.height) {
                stageBtList[i].SetActive(false);
            }
        }

        isScroll = false;
    }
}
