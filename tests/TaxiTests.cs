/*
 * Plays the Free and Career scenes through the example host and checks the taxi game: start-up
 * from saved prefs, fares, damage, the repair and petrol stations, the pause menu, gear and engine
 * buttons, the penalty panel and the minimap. Tests drive Car1 with move commands to reach
 * stations and passengers, press GameManager buttons with click, and read results from UI texts,
 * CashSystem, PlayerPrefs and the player's VehicleController.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TaxiTests : GameTest
{
    /// <summary>
    /// Full health is 200 wide and each hit takes 20: three saved hits give 140, nine give 20 and
    /// the tenth reaches 0.
    /// </summary>
    static float Health => Find("CanBariValue").GetComponent<RectTransform>().sizeDelta.x;

    static VehicleController Vehicle => GameManager.instance.PlayerCar.GetComponent<VehicleController>();

    [Fact]
    public void SessionStartsWithTheSavedCarControlSoundAndDamage()
    {
        // Each pref maps to a check below: SelectedCar 1 shows Car2, SelectedControl 3 the
        // steering wheel, sound -1 a volume of 0, CanDamageSayisi 3 a health of 140 and Cash 250
        // the label "250 $".
        PlayerPrefs.SetInt("SelectedCar", 1);
        PlayerPrefs.SetInt("SelectedControl", 3);
        PlayerPrefs.SetInt("sound", -1);
        PlayerPrefs.SetInt("CanDamageSayisi", 3);
        PlayerPrefs.SetFloat("Cash", 250);
        Host.Start("Career");
        Assert.True(Shown("Car2") && !Shown("Car1"));
        Assert.Equal(Find("Car2").transform, Find("MainCamera").GetComponent<RCCCarCamera>().playerCar);
        Assert.True(Shown("steeringWheel") && !Shown("leftButton"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(140, Health);
        Assert.Equal("250 $", Text("CashText"));
        // The rear light is still on at 0.5 s and off by 1.1 s after the start.
        Do("wait 0.5");
        Assert.True(Shown("RearLight"));
        Do("wait 0.6");
        Assert.False(Shown("RearLight"));
    }

    [Fact]
    public void ThreeFaresArePaidAndNoPassengerIsLeftAfterTheLast()
    {
        Host.Start("Free");
        // Each fare is a move to z 100, a 0.1 s wait and a move to the drop-off; the fares 151.50,
        // 76.50 and 226.50 fit 1.50 plus 150 per km for 1.00, 0.50 and 1.50 km.
        Do("move Car1 0 0 100", "wait 0.1", "move Car1 0 0 2110");
        Assert.Equal("KM: 01.00", Text("TaksimetreKM"));
        Assert.Equal("$: 151.50", Text("TaksimetrePara"));
        Do("wait 0.1");
        Assert.Equal(151.5f, CashSystem.getCash());
        Assert.True(Shown("MissionCompleted"));
        Do("click GameManager ButtonEvents MissionCompletedOkeyButton", "move Car1 100 0 100", "wait 0.1", "move Car1 100 0 1105", "wait 0.1");
        Assert.Equal("KM: 00.50", Text("TaksimetreKM"));
        Do("click GameManager ButtonEvents MissionCompletedOkeyButton", "move Car1 200 0 100", "wait 0.1", "move Car1 200 0 3115", "wait 0.1");
        Assert.Equal(151.5f + 76.5f + 226.5f, CashSystem.getCash());
        Do("click GameManager ButtonEvents MissionCompletedOkeyButton");
        // -1000 stands for no target left; reloading Free keeps it and shows no passenger.
        Assert.Equal(-1000, GameManager.instance.TargetId);
        Do("load Free");
        Assert.Equal(-1000, GameManager.instance.TargetId);
        Assert.False(Shown("Yolcu1") || Shown("Yolcu2") || Shown("Yolcu3"));
    }

    [Fact]
    public void TheTenthHitStopsTheCarAndRestartRestoresFullHealth()
    {
        Host.Start("Free");
        // Nine hits leave 200 - 9 x 20 = 20, with the CanBitti panel still hidden.
        for (int hit = 1; hit < 10; hit++) Do("click GameManager ButtonEvents AracCanAzalma");
        Assert.Equal(20, Health);
        Assert.False(Shown("CanBitti"));
        Do("click GameManager ButtonEvents AracCanAzalma");
        Assert.Equal(0, Health);
        // At 0 health the panel shows and the car's Rigidbody turns kinematic; the restart button
        // brings back 200.
        Assert.True(Shown("CanBitti") && Find("Car1").GetComponent<Rigidbody>().isKinematic);
        Do("click GameManager ButtonEvents CanBittiRestart");
        Assert.Equal(200, Health);
        Assert.False(Shown("CanBitti"));
    }

    [Fact]
    public void RepairStationRepairsForTenOnlyWhenDamagedAndPaidFor()
    {
        Host.Start("Free");
        // x -200 is the repair station; at full health buying a repair is refused.
        Do("move Car1 -200 0 0", "wait 0.1");
        Assert.Equal("Can Dolu!", Text("CanAlimStatus"));
        Do("click GameManager ButtonEvents CanAl");
        Assert.Equal("Repair Full!", Text("CanAlimStatus"));
        Do("click GameManager ButtonEvents AracCanAzalma", "click GameManager ButtonEvents CanAl");
        Assert.Equal("Not enough money!", Text("CanAlimStatus"));
        // With 15 cash a repair costs 10, leaving 5, restores 200 and closes the panel.
        CashSystem.CashAddRemove(15);
        Do("click GameManager ButtonEvents CanAl");
        Assert.Equal(5, CashSystem.getCash());
        Assert.Equal(200, Health);
        Assert.False(Shown("CanAlim"));
        // The car leaves and re-enters the station before the close button is pressed.
        Do("move Car1 0 0 0", "move Car1 -200 0 0", "wait 0.1", "click GameManager ButtonEvents CanKapatButton");
        Assert.False(Shown("CanAlim"));
    }

    [Fact]
    public void PetrolStationSellsFuelUpToAFullTank()
    {
        Host.Start("Free");
        // x -100 is the petrol station; with no cash even 10 is refused.
        Do("move Car1 -100 0 0", "wait 0.1", "click GameManager ButtonEvents BenzinAl10");
        Assert.Equal("Not enough money!", Text("PetrolTextStatus"));
        CashSystem.CashAddRemove(100);
        // 20 fuel costs 40 and 10 costs 20, so the tank rises from 20 to 40 and then 50 while cash
        // falls from 100 to 60 and then 40; a further 10 at 50 is refused as full.
        Do("click GameManager ButtonEvents BenzinAl20");
        Assert.Equal((40f, 60f), (Vehicle.currentFuel, CashSystem.getCash()));
        Do("click GameManager ButtonEvents BenzinAl10");
        Assert.Equal((50f, 40f), (Vehicle.currentFuel, CashSystem.getCash()));
        Do("click GameManager ButtonEvents BenzinAl10");
        Assert.Equal("Gas Full!", Text("PetrolTextStatus"));
        Do("click GameManager ButtonEvents BenzinIstasyonuKapatButton");
        Assert.False(Shown("FuelStation"));
    }

    [Fact]
    public void TestFuelRefillsAnEmptyTankWithWhateverCashIsLeft()
    {
        Host.Start("Free");
        // Here 5 cash buys 10 fuel for an empty tank.
        CashSystem.CashAddRemove(5);
        Vehicle.currentFuel = 0;
        Vehicle.isFuelOver = true;
        Find("fuelOver").SetActive(true);
        Do("click GameManager ButtonEvents TestFuel");
        Assert.Equal((10f, 0f), (Vehicle.currentFuel, CashSystem.getCash()));
        Assert.False(Vehicle.isFuelOver || Shown("fuelOver"));
    }

    [Fact]
    public void PauseStopsTimeAndHoldsSoundAndControls()
    {
        Host.Start("Free");
        // Saved before tilt control is chosen, since tilt moves the handbrake button to this spot.
        Vector3 leftButton = Find("leftButton").transform.position;
        Do("click GameManager ButtonEvents Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("PauseAlani") && Shown("PauseCheckmark1") && !Shown("PauseAudioCheckmark"));
        Do("click GameManager ButtonEvents sound");
        Assert.True(AudioListener.volume == 0 && Shown("PauseAudioCheckmark"));
        Do("click GameManager ButtonEvents controlTilt");
        Assert.True(GameManager.instance.tiltControl && !Shown("leftButton") && !Shown("steeringWheel"));
        Assert.Equal(leftButton, Find("handbrakeButton").transform.position);
        Do("click GameManager ButtonEvents controlSteer");
        Assert.True(GameManager.instance.steerControl && Shown("steeringWheel") && Shown("PauseCheckmark3"));
        Do("click GameManager ButtonEvents controlButton");
        Assert.True(Shown("leftButton") && Shown("rightButton") && !Shown("steeringWheel"));
        Do("click GameManager ButtonEvents Pause");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("PauseAlani"));
        // Leaving for the main menu from the pause screen must also put timeScale back to 1.
        Do("click GameManager ButtonEvents Pause", "click GameManager ButtonEvents MainMenu");
        Assert.Equal(("MainMenu", 1f), (Engine.SceneName, Time.timeScale));
    }

    [Fact]
    public void RDSwapsTheColoursAndTheRearLightFollows()
    {
        Host.Start("Free");
        // Waiting 1.1 s lets the start-up rear light go out, so the light seen after R_D comes
        // from the gear switch.
        Do("wait 1.1", "click GameManager ButtonEvents R_D");
        Assert.Equal(GameManager.instance.D_R_ColorPressed, Find("R").GetComponent<Image>().color);
        Assert.Equal(GameManager.instance.D_R_ColorNormal, Find("D").GetComponent<Image>().color);
        Assert.True(Shown("RearLight"));
        Do("click GameManager ButtonEvents R_D");
        Assert.Equal(GameManager.instance.D_R_ColorPressed, Find("D").GetComponent<Image>().color);
        Assert.False(Shown("RearLight"));
    }

    [Fact]
    public void EngineOnOffSwitchesTheCarOffAndOn()
    {
        Host.Start("Free");
        Do("click GameManager ButtonEvents EngineOnOff");
        Assert.False(Vehicle.enabled);
        Do("click GameManager ButtonEvents EngineOnOff");
        Assert.True(Vehicle.enabled);
    }

    [Fact]
    public void CezaOkeyButtonClosesThePenaltyAndRestartsTime()
    {
        Host.Start("Free");
        // The penalty panel and the stopped time are set up by hand before the button is pressed.
        Find("CezaSahne").SetActive(true);
        Time.timeScale = 0;
        Do("click GameManager ButtonEvents CezaOkeyButton");
        Assert.False(Shown("CezaSahne"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MiniMapCameraAndMarkerFollowTheCar()
    {
        Host.Start("Free");
        Do("move Car1 30 0 40", "wait 0.1");
        // The minimap camera sits 50 above the car and the Point marker 10 above it.
        Assert.Equal(new Vector3(30, 50, 40), Find("MiniMapCamera").transform.position);
        Assert.Equal(new Vector3(30, 10, 40), Find("Point").transform.position);
    }
}
