using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game timer on a Text. It runs on scaled time from the first turn until isStart is cleared.
/// In the practice modes (gameStyle 1-8) it starts from the stored Simul_* time and keeps it current,
/// Simul_Tick in hundredths, so a paused or exited run can be saved and resumed.
/// </summary>
public class TimerText : MonoBehaviour
{
    public bool isStart;
    // Seconds into the current second; ResultTimeText reads its fraction as hundredths.
    public float _tick;
    public int _hour;
    public int _min;
    public int _second;

    Text text;

    void Start()
    {
        text = GetComponent<Text>();
        if (IsSimul())
        {
            _hour = hDataManager.getInstance.Simul_Hour;
            _min = hDataManager.getInstance.Simul_Min;
            _second = hDataManager.getInstance.Simul_Sec;
            _tick = hDataManager.getInstance.Simul_Tick / 100f;
        }
        text.text = ReturnTimeText();
    }

    public void TimerStart()
    {
        isStart = true;
    }

    void Update()
    {
        if (!isStart)
        {
            return;
        }
        _tick += Time.deltaTime;
        while (_tick >= 1f)
        {
            _tick -= 1f;
            if (++_second >= 60)
            {
                _second = 0;
                if (++_min >= 60)
                {
                    _min = 0;
                    ++_hour;
                }
            }
        }
        if (IsSimul())
        {
            hDataManager.getInstance.Simul_Hour = _hour;
            hDataManager.getInstance.Simul_Min = _min;
            hDataManager.getInstance.Simul_Sec = _second;
            hDataManager.getInstance.Simul_Tick = (int)(_tick * 100f);
        }
        text.text = ReturnTimeText();
    }

    bool IsSimul()
    {
        return hDataManager.getInstance.gameStyle >= (int)e_GameStyle.eGameStyle_Simul_1 && hDataManager.getInstance.gameStyle <= (int)e_GameStyle.eGameStyle_Simul_8;
    }

    public string ReturnTimeText()
    {
        return _hour.ToString("00") + ":" + _min.ToString("00") + ":" + _second.ToString("00") + "." + ((int)(_tick * 100f)).ToString("00");
    }
}
