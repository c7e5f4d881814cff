using UnityEngine;

/// <summary>
/// The stars on the in-game stage image. GameManager and ResultObject send "StarCheck" after the
/// move count changes: three, two or one star for the moves left against the stage's thresholds.
/// </summary>
public class StageStarCheck : MonoBehaviour
{
    public GameObject[] Stars;

    void OnEnable()
    {
        StarCheck();
    }

    void StarCheck()
    {
        int moves = hDataManager.getInstance.stage_CurrentMoveCount;
        int count = 1;
        if (moves >= hDataManager.getInstance.stage_ThreeStar)
        {
            count = 3;
        }
        else if (moves >= hDataManager.getInstance.stage_TwoStar)
        {
            count = 2;
        }
        for (int i = 0; i < Stars.Length; ++i)
        {
            Stars[i].SetActive(i < count);
        }
    }
}
