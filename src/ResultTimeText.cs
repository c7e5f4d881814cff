/*
 * Shows the finishing time on a result label and keeps the best time for each stage, reading
 * TimerText's fields once when the label starts. Times are compared in hundredths of a second. A
 * faster run overwrites the stored best for the current size and stage number, and BestTime shows
 * the stored or new best as HH:MM:SS.TT.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultTimeText : MonoBehaviour
{
    public GameObject BestTime;
    Text text;
    TimerText timer;

    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
        timer = FindObjectOfType<TimerText>();
        text.text = timer.ReturnTimeText();
        int size = hDataManager.getInstance.stage_cubeSize - 2;
        // The fractional part of _tick gives hundredths, truncated, so 12.347 becomes 34.
        int centisec = (int)((timer._tick - (int)timer._tick) * 100f);
        // Both sides count hundredths: 0 h 1 min 2 s and 34 gives 6000 + 200 + 34 = 6234. The
        // comparison is strict, so an equal time keeps the old record.
        if ((hDataManager.getInstance.stageBestHour[size, hDataManager.getInstance.stage_stageNum[size]] * 360000 +
            hDataManager.getInstance.stageBestMin[size, hDataManager.getInstance.stage_stageNum[size]] * 6000 +
            hDataManager.getInstance.stageBestSec[size, hDataManager.getInstance.stage_stageNum[size]] * 100 +
            hDataManager.getInstance.stageBestTick[size, hDataManager.getInstance.stage_stageNum[size]]) >
            (timer._hour * 360000 + timer._min * 6000 + timer._second * 100 + centisec))
        {
            hDataManager.getInstance.stageBestHour[size, hDataManager.getInstance.stage_stageNum[size]] = timer._hour;
            hDataManager.getInstance.stageBestMin[size, hDataManager.getInstance.stage_stageNum[size]] = timer._min;
            hDataManager.getInstance.stageBestSec[size, hDataManager.getInstance.stage_stageNum[size]] = timer._second;
            hDataManager.getInstance.stageBestTick[size, hDataManager.getInstance.stage_stageNum[size]] = centisec;
            BestTime.GetComponent<Text>().text = timer._hour.ToString("00") + ":" + timer._min.ToString("00") + ":" + timer._second.ToString("00") + "." + centisec.ToString("00");
        }
        else
        {
            BestTime.GetComponent<Text>().text =
                 hDataManager.getInstance.stageBestHour[size, hDataManager.getInstance.stage_stageNum[size]].ToString("00") + ":" +
                 hDataManager.getInstance.stageBestMin[size, hDataManager.getInstance.stage_stageNum[size]].ToString("00") + ":" +
                 hDataManager.getInstance.stageBestSec[size, hDataManager.getInstance.stage_stageNum[size]].ToString("00") + "." +
                 hDataManager.getInstance.stageBestTick[size, hDataManager.getInstance.stage_stageNum[size]].ToString("00");


        }
    }
}
