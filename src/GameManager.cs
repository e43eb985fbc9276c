/*
 * Runs the driving scene. Awake registers a static instance and activates the saved car. Start
 * restores the target character, sound, control layout and health bar from PlayerPrefs. Each frame
 * it refreshes the cash label and, while yolcuAlindi is set, a distance-based meter. UI buttons
 * and the fuel-area trigger route through ButtonEvents by string, which handles repairs, fuel
 * purchases, pause, controls and the next target. Most UI goes through MobileButtons.instance, so
 * that instance must already exist when Awake here runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using EVP;
using System;
using UnityEngine.SceneManagement;
using UnityEngineInternal;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake and read by MiniMap and the area triggers; if several GameManagers wake,
	/// the last one wins.
	/// </summary>
	public static GameManager instance;
	public GameObject PlayerCar;
	public GameObject RearLight;
	public GameObject D_R_Object;
	[HideInInspector] public GameObject HedefYolcu;
	public Text CashText;
	public GameObject CezaSahne;
	public Text PetrolTextStatus;
	[HideInInspector] public bool yolcuAlindi;
	public Color D_R_ColorPressed;
	public Color D_R_ColorNormal;
	[HideInInspector] public float Timer;
	/// <summary>
	/// Full health-bar width, read once in Awake before anything shrinks the bar; every later width
	/// is a fraction of it.
	/// </summary>
	float maxCanBari;
	/// <summary>
	/// Hits taken so far, mirrored in the CanDamageSayisi preference so the bar survives a scene
	/// reload.
	/// </summary>
	[HideInInspector] public int damageCount;
	/// <summary>
	/// World-space distance for the current meter run; Update zeroes it whenever yolcuAlindi is
	/// false.
	/// </summary>
	float distanceTravelled = 0;
	[HideInInspector] public bool isReverse = false;
	[HideInInspector] public Vector3 lastPosition;
    [HideInInspector] public float KM;
    [HideInInspector] public float kazanilanPara;
    public GameObject[] Vehicles;
    bool isPaused = false;
    Vector3 brakeFirstPos;
    Vector3 brakeSecondPos;
    [HideInInspector] public bool steerControl;
    [HideInInspector] public bool tiltControl;
    public List<Transform> Yolcular = new List<Transform>();
    public List<Transform> YolcuBirakmaAlanlari = new List<Transform>();

    /// <summary>
    /// Cash prices for 10 and 20 units of fuel; TestFuel also charges the 10-unit price.
    /// </summary>
    float Litre_10_Benzin_Fiyat = 20;
    float Litre_20_Benzin_Fiyat = 40;

    /// <summary>
    /// Holds -1 after a target is chosen and -1000 once no Yolcular remain;
    /// MissionCompletedOkeyButton picks index TargetId + 1 next.
    /// </summary>
    [HideInInspector] public int TargetId = -1;
    float TaksimetreAcilis = 1.50f;
    /// <summary>
    /// Health lost per hit, in percent; at 10 the tenth hit empties the bar.
    /// </summary>
    int canAzalmaHizi = 10;
    int CanFiyat = 10;
    float OneMeter = 1;
    /// <summary>
    /// World distance is divided by OneUnit and by 1000: e.g. 4020 units gives 4020 * 1 / 2.01 /
    /// 1000 = 2.00 KM.
    /// </summary>
    float OneUnit = 2.01f;
    [HideInInspector] public string kmString = string.Empty;
    private void Awake()
    {
        // Set in Awake so other components' Start and Update calls can reach it.
        instance = this;
        isReverse = false;
        // Runs in Awake so PlayerCar exists before Start takes lastPosition from it and before
        // MiniMap reads it.
        selectCar();
        maxCanBari = MobileButtons.instance.CanBariValue.GetComponent<RectTransform>().sizeDelta.x;
    }
    /// <summary>
    /// Called once, a second after Start, to switch the reverse light off.
    /// </summary>
    void RearLigDis()
	{
		RearLight.SetActive(false);
	}
	void Start()
	{
		// The string must match the method name exactly for Invoke to find it.
		Invoke("RearLigDis", 1);
        // Both handbrake positions are captured before SelectControl runs, because SelectControl
        // moves the button; tilt mode reuses the left button's position.
        brakeFirstPos = MobileButtons.instance.handbrakeButton.GetComponent<RectTransform>().position;
        brakeSecondPos = MobileButtons.instance.leftButton.GetComponent<RectTransform>().position;
		lastPosition = PlayerCar.transform.position;
        TargetId = -1;
        // Each CharacterT gets its list index as id, so ids match Yolcular positions and the saved
        // target index.
        for (int i = 0; i < Yolcular.Count; i++)
        {
            Yolcular[i].GetComponent<CharacterT>().id = i;
        }
        for (int i = 0; i < YolcuBirakmaAlanlari.Count; i++)
        {
            YolcuBirakmaAlanlari[i].gameObject.SetActive(false);
        }
        // GetInt returns 0 for a missing key, so "saved 0" and "nothing saved" both take the else
        // branch and target Yolcular[0]. That branch therefore needs at least one entry.
        if (PlayerPrefs.GetInt("EnSonBirakilanYolcuId") != 0)
        {
            // A saved index inside the list makes that entry the only visible one. An index at or
            // past Count hides every entry and sets TargetId to -1000. E.g. with 5 entries, saved
            // 3 shows only entry 3 and saved 5 shows none.
            if (PlayerPrefs.GetInt("EnSonBirakilanYolcuId") < Yolcular.Count)
            {
                HedefYolcu = Yolcular[PlayerPrefs.GetInt("EnSonBirakilanYolcuId")].gameObject;
                for (int i = 0; i < Yolcular.Count; i++)
                {
                    if (i != PlayerPrefs.GetInt("EnSonBirakilanYolcuId"))
                    {
                        Yolcular[i].gameObject.SetActive(false);

                    }
                }
            }
            else
            {
                for (int i = 0; i < Yolcular.Count; i++)
                {
                    Yolcular[i].gameObject.SetActive(false);
                }
                HedefYolcu = null;
                TargetId = -1000;
            }
        }
        else
        {
            HedefYolcu = Yolcular[0].gameObject;
            for (int i = 0; i < Yolcular.Count; i++)
            {
                if (i != 0)
                {
                    Yolcular[i].gameObject.SetActive(false);
                }
            }
        }
        if (HedefYolcu != null)
        {
            HedefYolcu.GetComponent<CharacterT>().isTargetted = true;
        }
		// A 0 means the key was never written, so first runs default to control scheme 1 and sound
		// 1 (on). The sound toggle stores -1 for off, never 0.
		if (PlayerPrefs.GetInt("SelectedControl") == 0)
		{
			PlayerPrefs.SetInt("SelectedControl", 1);
		}
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			PlayerPrefs.SetInt("sound", 1);
		}
		// These apply the restored settings; SelectControl relies on the brake positions captured
		// above.
		AudioControl();
		SelectControl();
		canKontrol();
	}
	/// <summary>
	/// Rebuilds the bar from the stored hit count: width = maxCanBari * (100 - hits * 10) / 100,
	/// set to 0 from 10 hits up. E.g. width 200 with 3 hits gives 140.
	/// </summary>
	void canKontrol()
	{
		damageCount = PlayerPrefs.GetInt("CanDamageSayisi");
		if (damageCount * canAzalmaHizi >= 100)
		{
			MobileButtons.instance.CanBariValue.GetComponent<RectTransform>().sizeDelta = new Vector2(0, MobileButtons.instance.CanBariValue.GetComponent<RectTransform>().sizeDelta.y);
		}
		else
		{
			float x = (maxCanBari * (100 - (damageCount * canAzalmaHizi))) / 100;
			MobileButtons.instance.CanBariValue.GetComponent<RectTransform>().sizeDelta = new Vector2(x, MobileButtons.instance.CanBariValue.GetComponent<RectTransform>().sizeDelta.y);

		}

	}

	/// <summary>
	/// Only the value 1 turns the volume on; anything else, including -1, mutes and ticks the pause
	/// menu's audio checkmark.
	/// </summary>
	void AudioControl()
	{
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			AudioListener.volume = 1;
			MobileButtons.instance.PauseAudioCheckmark.SetActive(false);
		}
		else
		{
			AudioListener.volume = 0;
			MobileButtons.instance.PauseAudioCheckmark.SetActive(true);
		}
	}

	/// <summary>
	/// Scheme 1 shows the left/right buttons, 2 uses tilt and 3 the steering wheel. Each ticks its
	/// pause checkmark and sets steerControl and tiltControl. Any other value changes nothing.
	/// </summary>
	void SelectControl()
	{
		if (PlayerPrefs.GetInt("SelectedControl") == 1)
		{
			MobileButtons.instance.PauseCheckmark1.SetActive(true);
			MobileButtons.instance.PauseCheckmark2.SetActive(false);
			MobileButtons.instance.PauseCheckmark3.SetActive(false);
			MobileButtons.instance.leftButton.SetActive(true);
			MobileButtons.instance.rightButton.SetActive(true);
			MobileButtons.instance.steeringWheel.SetActive(false);
            MobileButtons.instance.handbrakeButton.GetComponent<RectTransform>().position = brakeFirstPos;
			steerControl = false;
			tiltControl = false;
		}
		if (PlayerPrefs.GetInt("SelectedControl") == 2)
		{
			MobileButtons.instance.PauseCheckmark1.SetActive(false);
			MobileButtons.instance.PauseCheckmark2.SetActive(true);
			MobileButtons.instance.PauseCheckmark3.SetActive(false);
			MobileButtons.instance.leftButton.SetActive(false);
			MobileButtons.instance.rightButton.SetActive(false);
			MobileButtons.instance.steeringWheel.SetActive(false);
			MobileButtons.instance.handbrakeButton.GetComponent<RectTransform>().position = brakeSecondPos;
			steerControl = false;
			tiltControl = true;
		}
		if (PlayerPrefs.GetInt("SelectedControl") == 3)
		{
			MobileButtons.instance.PauseCheckmark1.SetActive(false);
			MobileButtons.instance.PauseCheckmark2.SetActive(false);
			MobileButtons.instance.PauseCheckmark3.SetActive(true);
			MobileButtons.instance.leftButton.SetActive(false);
			MobileButtons.instance.rightButton.SetActive(false);
			MobileButtons.instance.steeringWheel.SetActive(true);
			MobileButtons.instance.handbrakeButton.GetComponent<RectTransform>().position = brakeFirstPos;
			steerControl = true;
			tiltControl = false;
		}

	}

	/// <summary>
	/// Uses the index stored under SelectedCar (0 when unset), which must lie within Vehicles. Only
	/// the chosen car is activated here, and the main camera's RCCCarCamera follows it.
	/// </summary>
	void selectCar()
	{
		int selectedCar = PlayerPrefs.GetInt("SelectedCar");
		Vehicles[selectedCar].SetActive(true);
        PlayerCar = Vehicles[selectedCar];
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = PlayerCar.transform;
	}

    void Update()
	{
		CashText.text = CashSystem.getCash() + " $";
		if (yolcuAlindi==true)
		{
            
            // Adds the distance moved since the previous frame; lastPosition is advanced only in
            // this branch.
            distanceTravelled += Vector3.Distance(PlayerCar.transform.position, lastPosition);
            lastPosition = PlayerCar.transform.position;
            KM = (distanceTravelled * OneMeter / OneUnit) / 1000;
            // Rounds to two decimals and pads the whole part to two digits: 0 gives "00.00", 2.5
            // gives "02.50", 2.57 gives "02.57" and 3 gives "03.00". A value such as 12.5 takes
            // the last branch and stays "12.5".
            double roundedKM = Math.Round(KM, 2);
            if (roundedKM == 0 || roundedKM.ToString() == "0")
            {
                kmString = "00.00";
            }
            else if (roundedKM.ToString().Length == 3 && roundedKM.ToString().Split('.')[0].Length == 1)
            {
                kmString = "0"+ roundedKM+"0";
            }
            else if (roundedKM.ToString().Length == 4 && roundedKM.ToString().Split('.')[0].Length == 1 && roundedKM.ToString().Split('.')[1].Length == 2)
            {
                kmString = "0"+ roundedKM;
            }
            else if(roundedKM.ToString().Length == 1)
            {
                kmString = "0" + roundedKM + ".00";
            }
            else
            {
                kmString = roundedKM.ToString();
            }
            MobileButtons.instance.TaksimetreKM.GetComponent<Text>().text = "KM: "+ kmString;

            // The fare is 150 per KM, rounded to one decimal, plus the 1.50 opening amount. E.g.
            // KM 0.2 gives 30.0 + 1.5 = 31.5, shown as "31.50".
            kazanilanPara = 150 * KM;
			kazanilanPara = TaksimetreAcilis + Mathf.Round(kazanilanPara * 10) / 10;
            MobileButtons.instance.TaksimetrePara.GetComponent<Text>().text = "$: " + kazanilanPara.ToString("00.00");
            // Time.deltaTime is scaled, so Timer stops while Pause holds timeScale at 0.
            Timer += Time.deltaTime;
		}
		else if (yolcuAlindi==false)
		{
            // With no fare, the meter is zeroed every frame so the next run starts from nothing.
            distanceTravelled = 0;
            KM = 0;
            kazanilanPara = 0;
			Timer = 0;
		}

        // The reference is looked up again by tag whenever it is missing, including after the
        // object is destroyed.
        if (RearLight==null)
        {
            RearLight = GameObject.FindWithTag("RearLight");
        }
	}

	/// <summary>
	/// Dispatches on the event string; unmatched names do nothing. Paid cases check
	/// CashSystem.getCash before charging with a negative CashAddRemove.
	/// </summary>
	public void ButtonEvents(string EVENT)
	{
		switch (EVENT)
		{
			case "EngineOnOff":
				CarStartKillEngine.instance.EngineOnOff();
				break;
			case "CanKapatButton":
				MobileButtons.instance.CanAlim.SetActive(false);
				break;
			case "CanAl":
				// With no damage nothing is charged, but repairNow is still raised if the vehicle
				// is awake.
				if (damageCount==0)
				{
					MobileButtons.instance.CanAlimStatus.GetComponent<Text>().text = "Repair Full!";

					if (PlayerCar.GetComponent<VehicleController>().sleep == false)
					{
						PlayerCar.GetComponent<VehicleController>().repairNow = true;
					}
				}
				else if (CashSystem.getCash() >= CanFiyat)
				{
					CashSystem.CashAddRemove(-CanFiyat);
					PlayerPrefs.SetInt("CanDamageSayisi", 0);
					damageCount = 0;
					MobileButtons.instance.CanBariValue.GetComponent<RectTransform>().sizeDelta = new Vector2(maxCanBari, MobileButtons.instance.CanBariValue.GetComponent<RectTransform>().sizeDelta.y);
					MobileButtons.instance.CanAlim.SetActive(false);
					if (PlayerCar.GetComponent<VehicleController>().sleep == false)
					{
						PlayerCar.GetComponent<VehicleController>().repairNow = true;
					}
				}
				else//param yetmiyorsa
				{
					MobileButtons.instance.CanAlimStatus.GetComponent<Text>().text = "Not enough money!";
				}
				break;
			case "CanBittiRestart":
				// The count is cleared before reloading so canKontrol in the new scene starts at
				// full health.
				PlayerPrefs.SetInt("CanDamageSayisi", 0);
				SceneManager.LoadScene(SceneManager.GetActiveScene().name);
				break;
			case "AracCanAzalma":
				// On the tenth hit (10 * 10 >= 100) the bar empties, CanBitti shows and the car
				// freezes through a kinematic Rigidbody. Earlier hits shrink the bar by 10% of
				// maxCanBari each. The count is stored in both branches.
				damageCount++;
				if (damageCount * canAzalmaHizi >= 100)
				{
					MobileButtons.instance.CanBariValue.GetComponent<RectTransform>().sizeDelta = new Vector2(0, MobileButtons.instance.CanBariValue.GetComponent<RectTransform>().sizeDelta.y);
					MobileButtons.instance.CanBitti.SetActive(true);
					PlayerCar.GetComponent<Rigidbody>().isKinematic = true;

					// Undoes any pause so the game-over panel runs at normal speed.
					Time.timeScale = 1;
					PlayerPrefs.SetInt("CanDamageSayisi", damageCount);
				}
				else
				{
					float x = (maxCanBari * (100 - (damageCount * canAzalmaHizi))) / 100;
					MobileButtons.instance.CanBariValue.GetComponent<RectTransform>().sizeDelta = new Vector2(x, MobileButtons.instance.CanBariValue.GetComponent<RectTransform>().sizeDelta.y);
					PlayerPrefs.SetInt("CanDamageSayisi", damageCount);
				}
				break;
			case "CezaOkeyButton":
				CezaSahne.SetActive(false);
				Time.timeScale = 1;
				break;
			case "sound":
               
				if (PlayerPrefs.GetInt("sound") == 1)
				{
					PlayerPrefs.SetInt("sound", -1);
				}
				else
				{
					PlayerPrefs.SetInt("sound", 1);
				}
				AudioControl();
				break;
			case "controlButton":
				
				// Each control case stores its scheme number and reapplies the layout at once.
				PlayerPrefs.SetInt("SelectedControl", 1);
				SelectControl();
				break;
			case "controlTilt":
				
				PlayerPrefs.SetInt("SelectedControl", 2);
				SelectControl();
				break;
			case "controlSteer":
				
				PlayerPrefs.SetInt("SelectedControl", 3);
				SelectControl();
				break;
			case "R_D":
				// In reverse, child 1 of D_R_Object takes the pressed colour and child 0 the
				// normal one, so it needs two Image children. The rear light follows the gear.
				isReverse = !isReverse;
				if (isReverse)
				{
					D_R_Object.transform.GetChild(0).GetComponent<Image>().color = D_R_ColorNormal;
					D_R_Object.transform.GetChild(1).GetComponent<Image>().color = D_R_ColorPressed;
					RearLight.SetActive(true);
				}
				else
				{
					D_R_Object.transform.GetChild(0).GetComponent<Image>().color = D_R_ColorPressed;
					D_R_Object.transform.GetChild(1).GetComponent<Image>().color = D_R_ColorNormal;
					RearLight.SetActive(false);
				}
				break;
			case "TestFuel":
				// Refuels 10 units even when cash is short. With at least 20 it charges 20;
				// otherwise it takes all remaining cash, e.g. 7 becomes 0. Both branches cap fuel
				// at m_fuelMax and clear the fuel-over state.
				if (CashSystem.getCash() >= Litre_10_Benzin_Fiyat)
				{
					CashSystem.CashAddRemove(-Litre_10_Benzin_Fiyat);
					PlayerCar.GetComponent<VehicleController>().currentFuel += 10;
					if (PlayerCar.GetComponent<VehicleController>().currentFuel > PlayerCar.GetComponent<VehicleController>().m_fuelMax)
					{
						PlayerCar.GetComponent<VehicleController>().currentFuel = PlayerCar.GetComponent<VehicleController>().m_fuelMax;
					}
					PlayerCar.GetComponent<VehicleController>().isFuelOver = false;
					MobileButtons.instance.fuelOver.SetActive(false);
				}
				else// bitirebilecek kadar para varmı diye kontrol ediyor
				{
					if (CashSystem.getCash() != 0)
					{
						CashSystem.CashAddRemove(-CashSystem.getCash());
					}
					PlayerCar.GetComponent<VehicleController>().currentFuel += 10;
					if (PlayerCar.GetComponent<VehicleController>().currentFuel > PlayerCar.GetComponent<VehicleController>().m_fuelMax)
					{
						PlayerCar.GetComponent<VehicleController>().currentFuel = PlayerCar.GetComponent<VehicleController>().m_fuelMax;
					}
					PlayerCar.GetComponent<VehicleController>().isFuelOver = false;
					MobileButtons.instance.fuelOver.SetActive(false);
				}
				break;
			case "CarInPetrol":
				// Sent by the fuel-area trigger when the car stops inside it.
				MobileButtons.instance.FuelStation.SetActive(true);
				break;
			case "BenzinIstasyonuKapatButton":
				MobileButtons.instance.FuelStation.SetActive(false);
				break;
			case "BenzinAl10":
				// The exact comparison works because purchases clamp to m_fuelMax. An overshoot
				// still costs full price: 95 of 100 plus 10 pays 20 and ends at 100.
				if (PlayerCar.GetComponent<VehicleController>().currentFuel == PlayerCar.GetComponent<VehicleController>().m_fuelMax)
				{
					PetrolTextStatus.text = "Gas Full!";
				}
				else if (CashSystem.getCash() >= Litre_10_Benzin_Fiyat)//para yetiyormu
				{
					CashSystem.CashAddRemove(-Litre_10_Benzin_Fiyat);
					PlayerCar.GetComponent<VehicleController>().currentFuel += 10;
					if (PlayerCar.GetComponent<VehicleController>().currentFuel > PlayerCar.GetComponent<VehicleController>().m_fuelMax)
					{
						PlayerCar.GetComponent<VehicleController>().currentFuel = PlayerCar.GetComponent<VehicleController>().m_fuelMax;
					}
				}
				else
				{
					PetrolTextStatus.text = "Not enough money!";
				}

				break;
			case "BenzinAl20":
				if (PlayerCar.GetComponent<VehicleController>().currentFuel == PlayerCar.GetComponent<VehicleController>().m_fuelMax)
				{
					PetrolTextStatus.text = "Gas Full!";
				}
				else if (CashSystem.getCash() >= Litre_20_Benzin_Fiyat)
				{
					CashSystem.CashAddRemove(-Litre_20_Benzin_Fiyat);
					PlayerCar.GetComponent<VehicleController>().currentFuel += 20;
					if (PlayerCar.GetComponent<VehicleController>().currentFuel > PlayerCar.GetComponent<VehicleController>().m_fuelMax)
					{
						PlayerCar.GetComponent<VehicleController>().currentFuel = PlayerCar.GetComponent<VehicleController>().m_fuelMax;
					}
				}
				else
				{
					PetrolTextStatus.text = "Not enough money!";
				}

				break;
			case "MissionCompletedOkeyButton":
				MobileButtons.instance.MissionCompleted.SetActive(false);
                // With 5 entries and TargetId 2, entry 3 becomes the target and TargetId returns
                // to -1. The visible entry comes from the EnSonBirakilanYolcuId preference, not
                // from TargetId + 1. Past the end, every entry hides and TargetId becomes -1000.
                if (instance.TargetId + 1 < instance.Yolcular.Count)
                {
                    instance.HedefYolcu = instance.Yolcular[instance.TargetId + 1].gameObject;
                    instance.TargetId =-1;
                    instance.HedefYolcu.GetComponent<CharacterT>().isTargetted = true;
                    MobileButtons.instance.Loading.SetActive(false);
                    for (int i = 0; i < Yolcular.Count; i++)
                    {
                        if (i != PlayerPrefs.GetInt("EnSonBirakilanYolcuId"))
                        {
                            Yolcular[i].gameObject.SetActive(false);

                        }
                        else
                        {
                            Yolcular[i].gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < Yolcular.Count; i++)
                    {
                        Yolcular[i].gameObject.SetActive(false);
                    }
                    MobileButtons.instance.Loading.SetActive(false);
                    instance.TargetId = -1000;
                }
              
				break;
            case "MainMenu":
                // timeScale is restored first so the menu does not start paused.
                Time.timeScale = 1;
                SceneManager.LoadScene("MainMenu");
                break;
            case "Pause":
                // Toggles timeScale between 0 and 1 together with the pause panel.
                isPaused = !isPaused;
                if (isPaused)
                {
                    Time.timeScale = 0;
                    MobileButtons.instance.PauseAlani.SetActive(true);
                }
                else
                {
                    Time.timeScale = 1;
                    MobileButtons.instance.PauseAlani.SetActive(false);
                }
                break;           
		}
	}
}
