using System.IO;
using UnityEngine;
using Xunit;

public class DataTests : GameTest
{
    static hDataManager Started()
    {
        hDataManager data = hDataManager.getInstance;
        Host.Frame();
        return data;
    }

    [Fact]
    public void ProgressIsSavedAndLoadedBackOnTheNextStart()
    {
        hDataManager data = Started();
        Assert.True(System.Guid.TryParse(data.uuid, out _));
        Assert.Equal(data.uuid.Split('-')[4], data.shortUUID);
        Assert.True(File.Exists(Path.Combine(Host.DataPath, "basicData.xml")));

        data.iGold = 1234;
        data.iHintItem = 7;
        data.iNextStage[1] = 12;
        data.iStageStars[1, 5] = 3;
        data.stageBestHour[1, 5] = 0;
        data.stageBestSec[1, 5] = 42;
        data.iCubeTexture[0] = 1;
        data.iCubeTexture[4] = 0;
        data.SaveData();
        string uuid = data.uuid;

        Host.ResetWorld();
        hDataManager loaded = Started();
        Assert.Equal(uuid, loaded.uuid);
        Assert.Equal(1234, loaded.iGold);
        Assert.Equal(7, loaded.iHintItem);
        Assert.Equal(12, loaded.iNextStage[1]);
        Assert.Equal(3, loaded.iStageStars[1, 5]);
        Assert.Equal(42, loaded.stageBestSec[1, 5]);
        Assert.Equal(4, loaded.iCurrentCubeType);
    }

    [Fact]
    public void PracticeSaveRoundTripsAndIsDeleted()
    {
        hDataManager data = Started();
        Assert.False(data.IsSimulDataExist(3, 2));
        data.SaveSimulationTime(0, 1, 2, 34, 3, "|1|5|9", 3, 2);
        Assert.True(File.Exists(Path.Combine(Host.DataPath, "3simuldata2.xml")));
        data.SaveSimulationTime(0, 2, 3, 45, 3, "|1|5|9|4", 4, 2);

        data.LoadSimulationTime(3, 2, out int hour, out int min, out int sec, out int tick, out string shuffle, out int moves);
        Assert.Equal((0, 2, 3, 45, "|1|5|9|4", 4), (hour, min, sec, tick, shuffle, moves));

        data.DestroySimulationFile(3, 2);
        Assert.False(data.IsSimulDataExist(3, 2));
        data.LoadSimulationTime(3, 2, out hour, out min, out sec, out tick, out shuffle, out moves);
        Assert.Null(shuffle);
    }
}
