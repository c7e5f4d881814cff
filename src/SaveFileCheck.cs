/*
 * Marks which of eight simulation slots for one cube size have saved data, and fills in each
 * slot's best-time label. It reads both from hDataManager once at start, and it needs _simulBt and
 * _bestTime to hold at least eight entries each.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveFileCheck : MonoBehaviour
{

    public GameObject[] _simulBt;
    /// <summary>
    /// Passed unchanged to IsSimulDataExist, but reduced by 2 when indexing the best-time tables,
    /// so size 3 reads row 1.
    /// </summary>
    public int _cubeSize;
    public Sprite _savedBtImg;
    public Sprite _basicBtImg;
    public GameObject[] _bestTime;

    // Use this for initialization
    void Start()
    {
        bool[] saveFile = new bool[8];
        // Slots without saved data keep the sprite the button already shows; only saved slots are
        // switched to _savedBtImg.
        for (int i = 0; i < 8; i++)
        {
            saveFile[i] = hDataManager.getInstance.IsSimulDataExist(_cubeSize, i);

            if (saveFile[i])
                _simulBt[i].GetComponent<Image>().sprite = _savedBtImg;
        }

        for (int i = 0; i < 8; i++)
        {
            // A slot counts as holding a record unless its hour is 99999 and its minutes and
            // seconds are both 0; the tick value takes no part in this test.
            if (hDataManager.getInstance.SimulationBestHour[_cubeSize - 2, i] != 99999 ||
                hDataManager.getInstance.SimulationBestMin[_cubeSize - 2, i] != 0 ||
                hDataManager.getInstance.SimulationBestSec[_cubeSize - 2, i] != 0)
            {
                // ToString("00") pads to two digits, so 1 h 5 min 7 s 3 ticks shows as
                // 01:05:07.03; values above 99 print all their digits.
                _bestTime[i].GetComponent<Text>().text = hDataManager.getInstance.SimulationBestHour[_cubeSize - 2, i].ToString("00")
                    + ":" + hDataManager.getInstance.SimulationBestMin[_cubeSize - 2, i].ToString("00")
                    + ":" + hDataManager.getInstance.SimulationBestSec[_cubeSize - 2, i].ToString("00")
                    + "." + hDataManager.getInstance.SimulationBestTick[_cubeSize - 2, i].ToString("00");
            }
            else
            {
                _bestTime[i].GetComponent<Text>().text = "00:00:00.00";
            }
        }
    }
}
