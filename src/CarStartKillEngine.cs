using UnityEngine;

/// <summary>
/// Turns the player car's engine off and on again.
/// </summary>
public class CarStartKillEngine : MonoBehaviour
{
    public static CarStartKillEngine instance;

    private void Awake()
    {
        instance = this;
    }

    public void EngineOnOff()
    {
        EVP.VehicleController vehicle = GameManager.instance.PlayerCar.GetComponent<EVP.VehicleController>();
        vehicle.enabled = !vehicle.enabled;
    }
}
