/*
 * In Start, hides the move-count text and shows the infinity image when stage_stageNum at index
 * stage_cubeSize − 2 is 1; for example, cube size 3 reads index 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class MoveTextSelect : MonoBehaviour {

    public GameObject MoveText;
    public GameObject InfinityImg;

	// Use this for initialization
	void Start () {
        if (hDataManager.getInstance.stage_stageNum[hDataManager.getInstance.stage_cubeSize - 2] == 1)
        {
            MoveText.SetActive(false);
            InfinityImg.SetActive(true);
        }
	}
}
