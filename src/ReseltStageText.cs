/*
 * Shows in the attached Text the stage number saved for the current cube size; index cubeSize - 2
 * means a size-3 cube reads entry 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReseltStageText : MonoBehaviour {

    Text text;
    // Use this for initialization
    void Start () {
        text = GetComponent<Text>();
        int stageNum = hDataManager.getInstance.stage_stageNum[hDataManager.getInstance.stage_cubeSize - 2];
        text.text = stageNum.ToString();
    }
}
