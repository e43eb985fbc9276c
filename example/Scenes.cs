using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the scene files would hold: each scene's objects built in code and wired as the
/// inspector would, with a blank object where art would be. Registered in build-list order.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The order of registration sets each scene's index, which Application.loadedLevel
        // returns: MainMenu 0, Free 1, Career 2, Free2 3, Free3 4, Menu 5, Shop 6 and Main 7.
        // Moving a line renumbers every scene after it.
        Engine.AddScene("MainMenu", MainMenu);
        // The four taxi scenes share one build method, so they start with identical objects; Menu
        // and Shop likewise both use TruckMenu.
        foreach (string taxiCity in new[] { "Free", "Career", "Free2", "Free3" }) Engine.AddScene(taxiCity, TaxiCity);
        Engine.AddScene("Menu", TruckMenu);
        Engine.AddScene("Shop", TruckMenu);
        Engine.AddScene("Main", TruckMain);
    }

    /// <summary>
    /// The object is deactivated last, after its tag and position are set, so an inactive object is
    /// already placed. Engine's Step skips inactive objects for Awake, Start, Update and triggers
    /// until something activates them.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, z);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// A null parent leaves the element at the top level; passing a panel places the new element
    /// under that panel's transform.
    /// </summary>
    static GameObject Ui(string name, bool active = true, GameObject parent = null)
    {
        GameObject o = Obj(name, active: active);
        o.AddComponent<RectTransform>().parent = parent?.transform;
        return o;
    }

    /// <summary>
    /// The text starts as an empty string rather than null.
    /// </summary>
    static Text Label(string name, GameObject parent = null)
    {
        Text text = Ui(name, true, parent).AddComponent<Text>();
        text.text = "";
        return text;
    }

    /// <summary>
    /// The collider is a cube with edges of length size, centred on the object, so a size of 10
    /// reaches 5 units each way. A trigger box only reports objects that carry a Rigidbody.
    /// </summary>
    static GameObject Box(string name, float x, float y, float z, float size, bool isTrigger, string tag = "Untagged", bool active = true)
    {
        GameObject o = Obj(name, x, y, z, tag, active);
        Collider box = o.AddComponent<Collider>();
        box.size = new Vector3(size, size, size);
        box.isTrigger = isTrigger;
        return o;
    }

    /// <summary>
    /// Every panel except anaMenu starts hidden, and so do both purchase results, so the menu opens
    /// on anaMenu alone.
    /// </summary>
    static void MainMenu()
    {
        // The manager sits on the camera: it zooms MainCamera, then orbits its own transform.
        GameObject camera = Obj("MainCamera", 0, 5, -20, "MainCamera");
        MainMenuManager menu = camera.AddComponent<MainMenuManager>();
        VehicleSelector selector = camera.AddComponent<VehicleSelector>();
        menu.MainCamera = camera;
        menu.anaMenu = Ui("anaMenu");
        menu.AracSecimBolumu = Ui("AracSecimBolumu", false);
        menu.LevelSecimBolumu = Ui("LevelSecimBolumu", false);
        menu.Setting = Ui("Setting", false);
        selector.SatinAlmaBasarili = Ui("SatinAlmaBasarili", false);
        selector.SatinAlmaBasarisiz = Ui("SatinAlmaBasarisiz", false);
        menu.RotTarget = Obj("RotTarget").transform;
        menu.PosTarget = Obj("PosTarget", 0, 2, -8).transform;
        menu.PosTarget.rotation = Quaternion.Euler(10, 0, 0);
        menu.CashText = Label("CashText");
        Obj("PlayerPrefDelete").AddComponent<PlayerPrefDelete>();
    }

    static void TaxiCity()
    {
        MobileButtons hud = Obj("MobileButtons").AddComponent<MobileButtons>();
        hud.CanBariValue = Ui("CanBariValue");
        // Only the health bar gets a width, 200 by 20. Host's screen listing reports that width as
        // the object's size, so changes to the bar show up in command output.
        hud.CanBariValue.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 20);
        hud.handbrakeButton = Ui("handbrakeButton");
        // Only handbrakeButton and leftButton get screen positions, at x 700 and x 100; the other
        // buttons stay at the origin.
        hud.handbrakeButton.transform.position = new Vector3(700, 100, 0);
        hud.leftButton = Ui("leftButton");
        hud.leftButton.transform.position = new Vector3(100, 100, 0);
        hud.rightButton = Ui("rightButton");
        hud.steeringWheel = Ui("steeringWheel");
        hud.PauseAlani = Ui("PauseAlani", false);
        hud.PauseAudioCheckmark = Ui("PauseAudioCheckmark", true, hud.PauseAlani);
        hud.PauseCheckmark1 = Ui("PauseCheckmark1", true, hud.PauseAlani);
        hud.PauseCheckmark2 = Ui("PauseCheckmark2", true, hud.PauseAlani);
        hud.PauseCheckmark3 = Ui("PauseCheckmark3", true, hud.PauseAlani);
        // MobileButtons stores GameObjects, so the label's object is kept here, and scripts have
        // to fetch its Text component from it.
        hud.TaksimetreKM = Label("TaksimetreKM").gameObject;
        hud.TaksimetrePara = Label("TaksimetrePara").gameObject;
        hud.CanAlim = Ui("CanAlim", false);
        hud.CanAlimStatus = Label("CanAlimStatus", hud.CanAlim).gameObject;
        hud.CanBitti = Ui("CanBitti", false);
        hud.fuelOver = Ui("fuelOver", false);
        hud.FuelStation = Ui("FuelStation", false);
        hud.MissionCompleted = Ui("MissionCompleted", false);
        hud.Loading = Ui("Loading", false);

        GameManager game = Obj("GameManager").AddComponent<GameManager>();
        // Car builds both cars inactive, in array order Car1 then Car2.
        game.Vehicles = new[] { Car("Car1"), Car("Car2") };
        game.RearLight = Obj("RearLight", tag: "RearLight");
        game.D_R_Object = Ui("D_R");
        Ui("D", true, game.D_R_Object).AddComponent<Image>();
        Ui("R", true, game.D_R_Object).AddComponent<Image>();
        game.D_R_ColorPressed = new Color(0, 1, 0, 1);
        game.D_R_ColorNormal = new Color(1, 1, 1, 1);
        game.CashText = Label("CashText");
        game.CezaSahne = Ui("CezaSahne", false);
        // The fuel text sits under the FuelStation panel, which starts hidden.
        game.PetrolTextStatus = Label("PetrolTextStatus", hud.FuelStation);
        // Each passenger waits 100 units ahead of the start; its drop-off area lies 1, 0.5 and 1.5
        // km further on.
        float[] rideKm = { 1, 0.5f, 1.5f };
        // Entry i of Yolcular and entry i of YolcuBirakmaAlanlari are built together, so the two
        // lists stay aligned by index. For i = 1 the passenger stands at (100, 0, 100) and its
        // area at z = 100 + 2010 × 0.5 = 1105; the other two areas sit at z 2110 and 3115.
        for (int i = 0; i < 3; i++)
        {
            // The passenger is a 2-unit trigger, so a car with a Rigidbody that drives into it
            // causes OnTriggerEnter to be sent to CharacterT.
            game.Yolcular.Add(Box("Yolcu" + (i + 1), 100 * i, 0, 100, 2, true).AddComponent<CharacterT>().transform);
            GameObject area = Box("BirakmaAlani" + (i + 1), 100 * i, 0, 100 + 2010 * rideKm[i], 10, true);
            game.YolcuBirakmaAlanlari.Add(area.transform);
        }
        Obj("MainCamera", tag: "MainCamera").AddComponent<RCCCarCamera>();
        // The fuel and service stations are 10-unit triggers on the negative x axis, away from the
        // passengers, who stand between x 0 and x 200.
        Box("PetrolAlani", -100, 0, 0, 10, true).AddComponent<PetrolAlani>();
        Box("ServisAlani", -200, 0, 0, 10, true).AddComponent<ServisAlani>();
        Obj("CarStartKillEngine").AddComponent<CarStartKillEngine>();
        MiniMap map = Obj("MiniMap").AddComponent<MiniMap>();
        map.Height = 50;
        map.MiniMapCamera = Obj("MiniMapCamera").transform;
        map.point = Obj("Point");
        map.point.AddComponent<Point>().height = 10;
    }

    /// <summary>
    /// Cars are solid 2-unit boxes tagged Player. Their Rigidbody is what lets the trigger boxes
    /// detect them. Each car starts with 20 fuel out of a maximum of 50.
    /// </summary>
    static GameObject Car(string name)
    {
        GameObject car = Box(name, 0, 0, 0, 2, false, "Player", false);
        car.AddComponent<Rigidbody>();
        EVP.VehicleController vehicle = car.AddComponent<EVP.VehicleController>();
        vehicle.m_fuelMax = 50;
        vehicle.currentFuel = 20;
        return car;
    }

    static void TruckMenu()
    {
        Obj("Scence").AddComponent<Scence>().Loading = Ui("Loading", false);
    }

    static void TruckMain()
    {
        spawnAraba spawn = Obj("spawnAraba").AddComponent<spawnAraba>();
        // Truck builds both trucks inactive; the first one is the one the zoom camera and Saver
        // use below.
        spawn.tırlar = new[] { Truck("Tir1"), Truck("Tir2") };
        spawn.miniMapCamera = Obj("MiniMapCamera", 0, 50, 0);
        Obj("RCCMainCamera").AddComponent<RCCCarCamera>();
        // Trailers wait 30 units ahead, their hitches 24 ahead, 20 units apart.
        for (int i = 1; i <= 3; i++)
        {
            // For i = 2 the trailer Yük2 stands at (20, 0, 30) and its hitch Yük2BaglantıNoktası
            // at (20, 0, 24), tagged yük2 in lower case. Each trailer carries a Rigidbody with
            // gravity turned off.
            GameObject trailer = Obj("Yük" + i, 20 * (i - 1), 0, 30);
            trailer.AddComponent<Rigidbody>().useGravity = false;
            trailer.AddComponent<ConfigurableJoint>();
            Box("Yük" + i + "BaglantıNoktası", 20 * (i - 1), 0, 24, 2, true, "yük" + i);
        }
        Box("DüzgünBaglantıColliderı", 0, 0, -40, 2, true);
        StartTrigger start = Box("StartTrigger", 100, 0, 0, 10, true).AddComponent<StartTrigger>();
        start.LoadingMini = Ui("LoadingMini");
        start.EndMisson = Ui("EndMisson", false);
        start.FinisMisson = Ui("FinisMisson");
        Box("SpriteEnable", -100, 0, 0, 10, true).AddComponent<SpriteEnable>().Gas = Ui("Gas", false);
        // AddComponent returns the Renderer, so .gameObject leads back to the same object, and
        // SariLight is added next to the Renderer.
        Obj("SariLight").AddComponent<Renderer>().gameObject.AddComponent<SariLight>();

        // Looks at the truck from 5 units behind, 20 degrees above; the wall stands in front.
        GameObject camera = Obj("ZoomCamera", 0, 1.71f, -4.7f);
        camera.transform.rotation = Quaternion.Euler(20, 0, 0);
        ZoomCamera zoom = camera.AddComponent<ZoomCamera>();
        zoom.target = spawn.tırlar[0].transform;
        zoom.distance = 5;
        // The mask 1 << 8 equals 256 and selects layer 8 only, which is the layer the Wall below
        // is given. The wall is a 4-unit box at z 4.5, so it covers z 2.5 to 6.5 and y -1 to 3.
        zoom.layerMask = 1 << 8;
        Box("Wall", 0, 1, 4.5f, 4, false).layer = 8;

        Obj("ControlAnimation").AddComponent<Animator>();
        // Each of these objects is tagged with its own name.
        foreach (string light in new[] { "HeadLight", "QirmiziIsiq", "LeftSign", "RightSign" }) Obj(light, tag: light);
        Patfannik panel = Obj("Patfannik").AddComponent<Patfannik>();
        panel.ClickBut = Obj("ClickSound").AddComponent<AudioSource>();
        panel.audio = Obj("SignalSound").AddComponent<AudioSource>();
        panel.horn = Obj("HornSound").AddComponent<AudioSource>();
        panel.gear = Obj("GearSound").AddComponent<AudioSource>();
        panel.LeftBut = Ui("LeftBut");
        panel.LeftButDis = Ui("LeftButDis");
        panel.RightBut = Ui("RightBut");
        panel.RightButDis = Ui("RightButDis");
        panel.avarenyBut = Ui("avarenyBut");
        panel.avarenyButDis = Ui("avarenyButDis");
        Obj("Saver").AddComponent<Saver>().player = spawn.tırlar[0];
    }

    static GameObject Truck(string name)
    {
        // Trucks are solid 4-unit boxes, twice a car's edge, tagged Player and built inactive.
        GameObject truck = Box(name, 0, 0, 0, 4, false, "Player", false);
        truck.AddComponent<Rigidbody>();
        truck.AddComponent<RCCCarControllerV2>();
        return truck;
    }
}
