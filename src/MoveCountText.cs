/*
 * Shows the current move count every frame. In Stage style it flashes the count and its image once
 * the count reaches stage_warningNum. The first crossing sets isWarning and starts Warning, which
 * schedules itself again to alternate colours. A count of -100 or less stops the flashing and
 * restores the base colour.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MoveCountText : MonoBehaviour {

    public GameObject MoveTextImg;
    private Text text;
    /// <summary>
    /// Never set back to false in this class, and WarningCount is never reset, so the flash starts
    /// at most once per component.
    /// </summary>
    private bool isWarning;
    private int WarningCount;

    private Color basicColor;
    private Color warningColor;

	// Use this for initialization
	void Start () {
        basicColor = new Color(1f, 254f / 255, 158f / 255);
        warningColor = new Color(1f, 65f / 255, 70f / 255);
        WarningCount = 0;
        isWarning = false;
        text = this.GetComponent<Text>();
        text.text = hDataManager.getInstance.stage_CurrentMoveCount.ToString();

	}
	
	// Update is called once per frame
	void Update () {
        text.text = hDataManager.getInstance.stage_CurrentMoveCount.ToString();

        if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Stage)
        {
            if (hDataManager.getInstance.stage_CurrentMoveCount > -100)
            {
				// Example: with stage_warningNum 5, the frame on which the count reaches 5
				// switches both colours to warningColor and starts the flash.
				if(hDataManager.getInstance.stage_CurrentMoveCount <= hDataManager.getInstance.stage_warningNum)
                {
					if(!isWarning)
					{
                        isWarning = true;

                        text.color = warningColor;
                        MoveTextImg.GetComponent<Image>().color = warningColor;
                        StartCoroutine(Warning());
                    }
                }
            }
            else
            {
                // Each flash step starts the next, so only stopping them all ends the running flash.
                StopAllCoroutines();
                text.color = basicColor;
                MoveTextImg.GetComponent<Image>().color = basicColor;
            }
        }
	}

    IEnumerator Warning()
    {
        // The wait scales with the last frame time: at 60 fps deltaTime is about 1/60, giving
        // about 0.1 s; at 30 fps it is about 0.2 s.
        yield return new WaitForSeconds(0.1f * Time.deltaTime * 60);
        WarningCount++;
        // Steps 1 to 9 alternate the colours, odd steps to the base colour and even steps to the
        // warning colour; step 10 stops scheduling and leaves warningColor on.
        if(WarningCount < 10)
        {
            if (WarningCount % 2 == 1)
            {
                text.color = basicColor;
                MoveTextImg.GetComponent<Image>().color = basicColor;
            }
            else
            {
                text.color = warningColor;
                MoveTextImg.GetComponent<Image>().color = warningColor;
            }
            StartCoroutine(Warning());
        }
        else
        {
            MoveTextImg.GetComponent<Image>().color = warningColor;
            text.color = warningColor;
        }
    }
}
