/*
 * Drives the main menu: ButtonEvents switches panels, loads scenes by name and stores the chosen
 * car for the game scene. A repeating call refreshes the cash label every 0.1 seconds. Sound uses
 * the same 1/-1 preference as the game scene. After Start is pressed, the camera eases toward
 * PosTarget for 4 seconds, then mouse dragging orbits this object around RotTarget.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour
{
    public GameObject MainCamera; 
    public GameObject AracSecimBolumu;
    public GameObject anaMenu;
    public GameObject LevelSecimBolumu;
    public GameObject Setting;
    public Transform RotTarget;
    public Transform PosTarget;
    public Text CashText;
    /// <summary>
    /// StartButton sets isZoomCam; four seconds later FalseZoomCamBool clears it and sets isRotCam,
    /// so the two phases never overlap.
    /// </summary>
    bool isZoomCam = false;
    bool isRotCam;
    float rotSpeed = 5;
    /// <summary>
    /// When ticked in the inspector, the next Update adds 1000 cash once and unticks it.
    /// </summary>
    public bool DenemeParaEkle;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("refreshCash", 0, 0.1f);
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
        }
        AudioControl();
    }
    void AudioControl()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }
    public void ButtonEvents(string EVENT)
    {
        switch (EVENT)
        {
            case "StartButton":
                isZoomCam = true;
                Invoke("FalseZoomCamBool", 4);
                anaMenu.SetActive(false);
                AracSecimBolumu.SetActive(true);
                break;
            case "SatinAlmaPencereKapat":
                GetComponent<VehicleSelector>().SatinAlmaBasarili.SetActive(false);
                GetComponent<VehicleSelector>().SatinAlmaBasarisiz.SetActive(false);
                break;
            case "SelectCar":
                // A SelectedVehicle of 1 is stored as 0, the first index of GameManager's Vehicles
                // array.
                PlayerPrefs.SetInt("SelectedCar", GetComponent<VehicleSelector>().SelectedVehicle - 1);
                LevelSecimBolumu.SetActive(true);
                AracSecimBolumu.SetActive(false);
                break;
            case "LevelSecimBack":
                LevelSecimBolumu.SetActive(false);
                AracSecimBolumu.SetActive(true);
                break;
            case "Setting":
                anaMenu.SetActive(false);
                Setting.SetActive(true);
                break;
            case "FreeButton":
                SceneManager.LoadScene("Free");
                break;
            case "CareerButton":
                SceneManager.LoadScene("Career");
                break;
            case "Free2":
                SceneManager.LoadScene("Free2");
                break;
            case "Free3":
                SceneManager.LoadScene("Free3");
                break;
            case "sound":
                // Switches between 1 (on) and -1 (off), as GameManager's sound button does.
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
        }
    }
    void refreshCash()
    {
        CashText.text = CashSystem.getCash() + " $";
    }

    // Update is called once per frame
    void Update()
    {
        if (DenemeParaEkle == true)
        {
            Debug.Log("Para eklendi");
            CashSystem.CashAddRemove(1000);
            DenemeParaEkle = false;
        }
        if (isZoomCam == true)
        {
            // A Time.deltaTime factor closes a fraction of the remaining gap each frame, so the
            // camera slows as it nears PosTarget.
            MainCamera.transform.position = Vector3.Lerp(MainCamera.transform.position, PosTarget.position, Time.deltaTime);
            MainCamera.transform.rotation = Quaternion.Slerp(MainCamera.transform.rotation, PosTarget.rotation, Time.deltaTime);
        }
        if (isRotCam == true)
        {
            if (Input.GetMouseButton(0))
            {
                // This moves the manager's own transform, not MainCamera: while the left button is
                // held, it faces RotTarget and turns around it by mouse X times rotSpeed.
                transform.LookAt(RotTarget);
                transform.RotateAround(RotTarget.position, Vector3.up, Input.GetAxis("Mouse X") * rotSpeed);
            }
        }

        
        
    }
    void FalseZoomCamBool()
    {
        isZoomCam = false;
        isRotCam = true;
    }
  
    
}
