using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TimerAndGdprTests : GameTest
{
    [Fact]
    public void PracticeTimerResumesFromTheStoredTimeAndKeepsItCurrent()
    {
        hDataManager data = hDataManager.getInstance;
        Host.Frame();
        data.gameStyle = 2;
        data.Simul_Min = 59;
        data.Simul_Sec = 59;
        data.Simul_Tick = 50;
        GameObject go = new GameObject("Timer");
        Text text = go.AddComponent<Text>();
        TimerText timer = go.AddComponent<TimerText>();
        Host.Run(1f);
        Assert.Equal("00:59:59.50", text.text);

        timer.TimerStart();
        Host.Run(0.75f);
        Assert.Equal((1, 0, 0), (timer._hour, timer._min, timer._second));
        Assert.Equal((1, 0, 0), (data.Simul_Hour, data.Simul_Min, data.Simul_Sec));
        Assert.InRange(data.Simul_Tick, 20, 30);
        Assert.Equal(timer.ReturnTimeText(), text.text);
        Assert.StartsWith("01:00:00.", text.text);

        timer.isStart = false;
        string stopped = timer.ReturnTimeText();
        Host.Run(2f);
        Assert.Equal(stopped, text.text);
    }

    [Theory]
    [InlineData("de", true)]
    [InlineData("kr", false)]
    public void ConsentIsAskedOnceInTheRegionOnly(string nation, bool region)
    {
        hDataManager.getInstance.sNation = nation;
        GdprManager.Instance.checkGdprOn();
        Assert.False(GdprManager.Instance.isGdprIpChecking);
        Assert.Equal(region, GdprManager.Instance.isGdprPopOn);
        Assert.Equal(region, GdprManager.Instance.isGDPROptionBtnOn);

        GdprManager.Instance.setDisAgree();
        Assert.False(GdprManager.Instance.isGdprPopOn);

        Host.ResetWorld();
        hDataManager.getInstance.sNation = nation;
        GdprManager.Instance.checkGdprOn();
        Assert.False(GdprManager.Instance.isGdprPopOn);
        Assert.Equal(region, GdprManager.Instance.isGDPROptionBtnOn);
    }
}
