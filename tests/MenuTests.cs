/*
 * Drives the main menu through the example host: each test starts the MainMenu scene with
 * Host.Start, sends click, set, mouse, wait and load commands through Do, then checks shown
 * panels, PlayerPrefs, AudioListener.volume, cash and the scene name. Find and Shown look objects
 * up by name among Engine.Objects, hidden ones included, so they work only after Host.Start has
 * built a scene.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartZoomsTheCameraInThenADragOrbitsIt()
    {
        Host.Start("MainMenu");
        Transform camera = Find("MainCamera").transform, posTarget = Find("PosTarget").transform;
        Do("click MainCamera ButtonEvents StartButton", "mouse 10", "wait 1");
        Assert.False(Shown("anaMenu"));
        Assert.True(Shown("AracSecimBolumu"));
        // The mouse is held at 10, yet x stays at 0 to three decimals while the zoom runs.
        Assert.Equal(0, camera.position.x, 3);
        Do("mouse off", "wait 3");
        Assert.True(Vector3.Distance(camera.position, posTarget.position) < 0.5f);
        // The orbit must keep this distance: after half a second of dragging x is below -1, but
        // the radius still matches to three decimals.
        float radius = Vector3.Distance(camera.position, Find("RotTarget").transform.position);
        Do("mouse 10", "wait 0.5");
        Assert.True(camera.position.x < -1);
        Assert.Equal(radius, Vector3.Distance(camera.position, Find("RotTarget").transform.position), 3);
    }

    [Fact]
    public void SelectCarSavesItAndOpensTheLevelsThatLoadTheirScenes()
    {
        Host.Start("MainMenu");
        // Selector value 2 is saved as SelectedCar 1, and each level then shows Car2.
        Do("set MainCamera VehicleSelector SelectedVehicle 2", "click MainCamera ButtonEvents SelectCar");
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));
        Assert.True(Shown("LevelSecimBolumu"));
        Do("click MainCamera ButtonEvents LevelSecimBack");
        Assert.True(Shown("AracSecimBolumu") && !Shown("LevelSecimBolumu"));
        foreach (var (button, scene) in new[] { ("FreeButton", "Free"), ("CareerButton", "Career"), ("Free2", "Free2"), ("Free3", "Free3") })
        {
            // Each level button loads another scene, so the menu is started afresh for every pair.
            Host.Start("MainMenu");
            Do("click MainCamera ButtonEvents " + button);
            Assert.Equal(scene, Engine.SceneName);
            Assert.True(Shown("Car2") && !Shown("Car1"));
        }
    }

    [Fact]
    public void SoundButtonTurnsTheMenuSoundOffAndOnAgain()
    {
        Host.Start("MainMenu");
        Do("click MainCamera ButtonEvents Setting");
        Assert.True(Shown("Setting"));
        Do("click MainCamera ButtonEvents sound");
        Assert.Equal(0, AudioListener.volume);
        // Reloading keeps the volume at 0, so the muted state outlives a scene load.
        Do("load MainMenu");
        Assert.Equal(0, AudioListener.volume);
        Do("click MainCamera ButtonEvents sound");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void DenemeParaEkleAddsOneThousandOnceAndTheLabelFollows()
    {
        Host.Start("MainMenu");
        Do("set MainCamera MainMenuManager DenemeParaEkle true", "wait 0.5");
        // Half a second of frames adds only 1000, so the flag pays once rather than every frame.
        Assert.Equal(1000, CashSystem.getCash());
        Assert.Equal("1000 $", Text("CashText"));
    }

    [Fact]
    public void SatinAlmaPencereKapatClosesBothPurchasePanels()
    {
        Host.Start("MainMenu");
        Find("SatinAlmaBasarili").SetActive(true);
        Find("SatinAlmaBasarisiz").SetActive(true);
        Do("click MainCamera ButtonEvents SatinAlmaPencereKapat");
        Assert.False(Shown("SatinAlmaBasarili") || Shown("SatinAlmaBasarisiz"));
    }

    [Fact]
    public void PrefClearsEverythingSaved()
    {
        Host.Start("MainMenu");
        Do("set MainCamera MainMenuManager DenemeParaEkle true", "set MainCamera VehicleSelector SelectedVehicle 2", "click MainCamera ButtonEvents SelectCar");
        PlayerPrefs.SetInt("EnSonBirakilanYolcuId", 2);
        Do("click PlayerPrefDelete Pref", "wait 0.2");
        Assert.Equal("0 $", Text("CashText"));
        // Adding the two keys checks both in one assert.
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedCar") + PlayerPrefs.GetInt("EnSonBirakilanYolcuId"));
    }
}
