/*
 * Handles the review prompt's answers, storing them in hDataManager.iReviewCount and saving. Yes
 * sets 25000 and sends MSG_REVIEW; No sets 15000 on the first answer and 20000 after that.
 */
using UnityEngine;

public class ReviewPopup : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    public void ReviewYesBt()
    {
        hDataManager.getInstance.iReviewCount = 25000;
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_REVIEW, 0);
        hDataManager.getInstance.SaveData();
        gameObject.SetActive(false);
    }

    public void ReviewNoBt()
    {
        if(hDataManager.getInstance.iReviewCount < 10000)
        {
            hDataManager.getInstance.iReviewCount = 15000;
        }
        else
        {
            hDataManager.getInstance.iReviewCount = 20000;
        }
        hDataManager.getInstance.SaveData();
        gameObject.SetActive(false);
    }
}
