using UnityEngine;

/// <summary>
/// The taxi HUD: holds the on-screen buttons and panels that GameManager and the stations show,
/// hide and resize.
/// </summary>
public class MobileButtons : MonoBehaviour
{
    public static MobileButtons instance;
    public GameObject CanBariValue;
    public GameObject handbrakeButton;
    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject steeringWheel;
    public GameObject PauseAudioCheckmark;
    public GameObject PauseCheckmark1;
    public GameObject PauseCheckmark2;
    public GameObject PauseCheckmark3;
    public GameObject TaksimetreKM;
    public GameObject TaksimetrePara;
    public GameObject CanAlim;
    public GameObject CanAlimStatus;
    public GameObject CanBitti;
    public GameObject fuelOver;
    public GameObject FuelStation;
    public GameObject MissionCompleted;
    public GameObject Loading;
    public GameObject PauseAlani;

    private void Awake()
    {
        instance = this;
    }
}
