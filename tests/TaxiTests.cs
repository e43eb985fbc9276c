using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TaxiTests : GameTest
{
    static string Text(string name) => Find(name).GetComponent<Text>().text;

    [Fact]
    public void ThreeFaresArePaidAndNoPassengerIsLeftAfterTheLast()
    {
        Host.Start("Free");
        Do("move Car1 0 0 100", "wait 0.1", "move Car1 0 0 2110");
        Assert.Equal("KM: 01.00", Text("TaksimetreKM"));
        Assert.Equal("$: 151.50", Text("TaksimetrePara"));
        Do("wait 0.1");
        Assert.Equal(151.5f, CashSystem.getCash());
        Assert.True(Find("MissionCompleted").activeSelf);
        Do("click GameManager ButtonEvents MissionCompletedOkeyButton", "move Car1 100 0 100", "wait 0.1", "move Car1 100 0 1105", "wait 0.1");
        Assert.Equal("KM: 00.50", Text("TaksimetreKM"));
        Do("click GameManager ButtonEvents MissionCompletedOkeyButton", "move Car1 200 0 100", "wait 0.1", "move Car1 200 0 3115", "wait 0.1");
        Assert.Equal(151.5f + 76.5f + 226.5f, CashSystem.getCash());
        Do("click GameManager ButtonEvents MissionCompletedOkeyButton");
        Assert.Equal(-1000, GameManager.instance.TargetId);
        Do("load Free");
        Assert.Equal(-1000, GameManager.instance.TargetId);
        Assert.False(Find("Yolcu1").activeSelf || Find("Yolcu2").activeSelf || Find("Yolcu3").activeSelf);
    }
}
