/*
 * Plays the truck scenes, Menu and Main, through the example host and checks the menu's scene
 * buttons and coin bonus, the truck spawned from the saved choice, trailer coupling, trigger
 * zones, the Patfannik dashboard buttons, the blinking light, the zoom camera, and saving and
 * loading the position. Objects are placed with move, touched with touch and timed with wait, then
 * checked through Find and Shown. The last test calls Shuffle directly on an int array.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TruckTests : GameTest
{
    [Fact]
    public void ScenceAddsCoinsAtStartAndItsButtonsLoadScenes()
    {
        // coinCount is static, so the check compares with the value read before the start rather
        // than with a fixed number.
        int coins = CoinController.coinCount;
        Host.Start("Menu");
        Assert.Equal(coins + 5000, CoinController.coinCount);
        Do("click Scence Shop");
        Assert.Equal("Shop", Engine.SceneName);
        Do("click Scence Menu");
        Assert.Equal("Menu", Engine.SceneName);
        GameObject loading = Find("Loading");
        // The reference is taken before the click; activeSelf is read on this object after the
        // scene name has become Main.
        Do("click Scence Carrer");
        Assert.True(loading.activeSelf);
        Assert.Equal("Main", Engine.SceneName);
    }

    [Fact]
    public void SpawnArabaActivatesTheSavedTruckAndEquipsIt()
    {
        // secilentir 1 picks Tir2; the minimap camera is parented to it and the RCC camera follows
        // it.
        PlayerPrefs.SetInt("secilentir", 1);
        Host.Start("Main");
        GameObject truck = Find("Tir2");
        Assert.True(truck.activeSelf && !Shown("Tir1"));
        Assert.Equal(truck.transform, Find("MiniMapCamera").transform.parent);
        Assert.Equal(truck.transform, Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar);
        Assert.Equal(7, truck.GetComponent<LevelSecim>().bolum);
        Do("move Tir2 10 0 0", "wait 0.1");
        // With Tir2 at (10, 0, 0) the follow camera sits at an offset of (0, 3, -8) and the
        // minimap camera 50 above.
        Assert.Equal(new Vector3(10, 3, -8), Find("RCCMainCamera").transform.position);
        Assert.Equal(new Vector3(10, 50, 0), Find("MiniMapCamera").transform.position);
    }

    [Fact]
    public void AStoppedTruckCouplesTheTrailerAtItsHitch()
    {
        Host.Start("Main");
        // At (20, 0, 22) the truck reaches the hitch of Yük2: the trailer is jointed and parented
        // to it, falls under gravity to y 0.3, and every hitch marker is hidden.
        Do("move Tir1 20 0 22", "wait 0.1");
        GameObject truck = Find("Tir1"), trailer = Find("Yük2");
        Assert.Equal(truck.GetComponent<Rigidbody>(), trailer.GetComponent<ConfigurableJoint>().connectedBody);
        Assert.Equal(truck.transform, trailer.transform.parent);
        Assert.True(trailer.GetComponent<Rigidbody>().useGravity);
        Assert.Equal(0.3f, trailer.transform.position.y, 3);
        Assert.False(Shown("Yük1BaglantıNoktası") || Shown("Yük2BaglantıNoktası") || Shown("Yük3BaglantıNoktası") || Shown("DüzgünBaglantıColliderı"));
    }

    [Fact]
    public void StartTriggerAndSpriteEnableAnswerTheTruck()
    {
        Host.Start("Main");
        Assert.False(Shown("LoadingMini") || Shown("EndMisson") || Shown("FinisMisson"));
        // x 100 is the start trigger and x -100 the gas area; going back to the origin hides Gas
        // again.
        Do("move Tir1 100 0 0");
        Assert.True(Shown("LoadingMini") && Shown("EndMisson"));
        Do("move Tir1 -100 0 0");
        Assert.True(Shown("Gas"));
        Do("move Tir1 0 0 0");
        Assert.False(Shown("Gas"));
    }

    [Fact]
    public void PatfannikSwitchesLightsSoundsAndIndicators()
    {
        Host.Start("Main");
        Animator panel = Find("ControlAnimation").GetComponent<Animator>();
        Assert.True(panel.GetBool("AniOn"));
        // The panel's AniOn is switched to AniOff within 2.1 s.
        Do("wait 2.1");
        Assert.True(panel.GetBool("AniOff") && !panel.GetBool("AniOn"));
        Do("click Patfannik ButtonEvents HeadLighEnable");
        Assert.True(Shown("HeadLight") && Shown("QirmiziIsiq"));
        // QirmiziIsiq is on with the headlight and stays on when the brake light replaces it.
        Do("click Patfannik ButtonEvents HeadLighEnable", "click Patfannik ButtonEvents BreakLighEnable");
        Assert.True(!Shown("HeadLight") && Shown("QirmiziIsiq"));
        Do("click Patfannik ButtonEvents HornEnable", "click Patfannik ButtonEvents GearSound", "click Patfannik ButtonEvents ClickSound");
        Assert.True(new[] { "HornSound", "GearSound", "ClickSound" }.All(s => Find(s).GetComponent<AudioSource>().isPlaying));
        Do("click Patfannik ButtonEvents HornEnable");
        Assert.False(Find("HornSound").GetComponent<AudioSource>().isPlaying);
        Do("click Patfannik ButtonEvents LeftSignEnable");
        Assert.True(Shown("LeftSign") && Shown("LeftButDis") && Find("SignalSound").GetComponent<AudioSource>().isPlaying);
        Do("click Patfannik ButtonEvents RightSignEnable");
        Assert.True(Shown("RightSign") && !Shown("LeftSign"));
        // Hazard lights show both signals; within 6.1 s both signals and their sound have stopped.
        Do("click Patfannik ButtonEvents AvarageEnable");
        Assert.True(Shown("RightSign") && Shown("LeftSign") && Shown("avarenyButDis"));
        Do("wait 6.1");
        Assert.False(Shown("RightSign") || Shown("LeftSign") || Find("SignalSound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void SariLightBlinksAndZoomCameraOrbitsToTheWall()
    {
        Host.Start("Main");
        Material light = Find("SariLight").GetComponent<Renderer>().material;
        Do("wait 0.2");
        // Alpha is sampled 0.2 s apart; a change shows the light is blinking.
        float alpha = light.color.a;
        Do("wait 0.2");
        Assert.NotEqual(alpha, light.color.a);
        ZoomCamera zoom = Find("ZoomCamera").GetComponent<ZoomCamera>();
        // A 0.1 s touch leaves the distance at 5, while 0.9 s brings it under 4 and moves the
        // camera past z 0; a touch at 0 0 then lets it settle at that distance from Tir1.
        Do("touch 6 0", "wait 0.1", "touch off");
        Assert.Equal(5, zoom.distance);
        Do("touch 6 0", "wait 0.9", "touch off");
        Assert.True(zoom.distance < 4);
        Assert.True(Find("ZoomCamera").transform.position.z > 0);
        Do("touch 0 0", "wait 1");
        Assert.Equal(zoom.distance, Vector3.Distance(Find("ZoomCamera").transform.position, Find("Tir1").transform.position), 2);
    }

    [Fact]
    public void SaverPutsThePlayerBackWhereItWasSaved()
    {
        Host.Start("Main");
        Do("move Tir1 3 0 4", "click Saver Save", "move Tir1 9 9 9", "click Saver Load");
        Assert.Equal(new Vector3(3, 0, 4), Find("Tir1").transform.position);
    }

    [Fact]
    public void ShuffleReordersTheSameItemsInPlace()
    {
        int[] items = Enumerable.Range(0, 20).ToArray();
        // NotEqual shows the order changed; the sorted comparison shows the same 20 items, none
        // lost or repeated.
        new Random(1).Shuffle(items);
        Assert.NotEqual(Enumerable.Range(0, 20), items);
        Assert.Equal(Enumerable.Range(0, 20), items.OrderBy(i => i));
    }
}
