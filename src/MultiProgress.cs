/*
 * Drains a 30-unit time gauge shown on the attached Image and ends the match as a draw when the
 * gauge runs out. GageMinus restarts itself every 0.1 s of real time, so Time.timeScale does not
 * slow it. It stops restarting once the result popup is showing or isEnd is set. Near empty it
 * switches to the red sprite and starts BlinkOne and BlinkTwo, which restart each other.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MultiProgress : MonoBehaviour {

    public float gage = 30;

    public GameObject ResultObject;

    public Sprite RedGage;
    public Sprite YellowGage;

    private Image CurrentImg;

    private Color whiteColor;
    private Color AlphaColor;

    private bool isWarning = false;

    public bool isEnd = false;

    // Use this for initialization
    void Start () {
        isEnd = false;
        CurrentImg = GetComponent<Image>();
        // Start always resets the gauge to the yellow sprite; the red one appears only in the
        // warning phase.
        CurrentImg.sprite = YellowGage;
        whiteColor = new Color(1f, 1f, 1f, 1f);
        AlphaColor = new Color(1f, 1f, 1f, 0f);

        StartCoroutine(GageMinus());
    }

	// Update is called once per frame
	void Update () {
        
	}


    IEnumerator GageMinus()
    {
        yield return new WaitForSecondsRealtime(0.1f);

        if (ResultObject.activeSelf || isEnd)
        {
            ;
        }
        else if (gage >= 0)
        {
            // Each step takes 0.01, so from 30 the gauge needs 3000 steps, about 300 seconds, to
            // pass zero. At gage 15, fillAmount is 15 / 30 = 0.5.
            gage -= 0.01f;
            CurrentImg.fillAmount = gage / 30;
            // isWarning makes sure the blink loop is started only once.
            if (gage <= 0.1f && isWarning == false)
            {
                isWarning = true;
                CurrentImg.sprite = RedGage;
                StartCoroutine(BlinkOne());
            }
            StartCoroutine(GageMinus());
        }
        else
        {
            // This branch runs once gage has gone below zero and no result is showing yet.
            AudioClip AC_StageClear = Resources.Load<AudioClip>("sound/10");
            SoundManager.PlaySound(AC_StageClear, 1.0f);

            // The blinks start each other, so only stopping them all ends the running chain.
            StopAllCoroutines();

            ResultObject.SetActive(true);

            // SetResultPopup reads 2 as a draw and changes neither the win count nor the loss
            // count.
            ResultObject.GetComponent<MultiResultObject>().SetResultPopup(2);

            GameObject.FindObjectOfType<CubeAIMove>().StopAIMove();

        }
    }

    IEnumerator BlinkOne()
    {
        yield return new WaitForSecondsRealtime(0.1f);
        CurrentImg.sprite = YellowGage;
        StartCoroutine(BlinkTwo());
    }
    

    IEnumerator BlinkTwo()
    {
        yield return new WaitForSecondsRealtime(0.1f);
        CurrentImg.sprite = RedGage;
        StartCoroutine(BlinkOne());
    }
}
