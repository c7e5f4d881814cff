/*
 * Counts down before a match: every real-time second it lowers currentNum from 3 and shows the
 * matching sprite, then hides its own object one second after reaching 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MultiStartCount : MonoBehaviour {

    public GameObject CountNumber;

    public Sprite[] NumImg;

    Image img;

    int currentNum = 3;

    // Use this for initialization
    void Start () {
        img = CountNumber.GetComponent<Image>();
        StartCoroutine(CountDown());
    }
	
	IEnumerator CountDown()
    {
        yield return new WaitForSecondsRealtime(1f);

        if(currentNum > 1)
        {
            currentNum--;
            // 3 → 2 shows NumImg[1] and 2 → 1 shows NumImg[0], so NumImg needs at least two
            // sprites.
            img.sprite = NumImg[currentNum - 1];
            StartCoroutine(CountDown());
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
