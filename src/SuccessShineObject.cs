using System.Collections;
using UnityEngine;

/// <summary>
/// The success effect GameManager.SuccessCheck turns on after a solve. Once it has played it shows
/// the result: the stage or practice result, or in a match the player's win.
/// </summary>
public class SuccessShineObject : MonoBehaviour
{
    public float playTime = 1.5f;

    void OnEnable()
    {
        StartCoroutine(ShowResult());
    }

    IEnumerator ShowResult()
    {
        yield return new WaitForSeconds(playTime);
        GameManager gameManager = FindObjectOfType<GameManager>();
        if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Stage)
        {
            gameManager.ContinuePopup.SetActive(false);
            gameManager.ResultPopup.SetActive(true);
        }
        gameManager.ResultObject.SetActive(true);
        if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi)
        {
            gameManager.ResultObject.GetComponent<MultiResultObject>().SetResultPopup(0);
        }
    }
}
