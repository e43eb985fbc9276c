using UnityEngine;

/// <summary>
/// The car chosen in the main menu, counted from 1, and the two purchase result panels.
/// </summary>
public class VehicleSelector : MonoBehaviour
{
    public int SelectedVehicle = 1;
    public GameObject SatinAlmaBasarili;
    public GameObject SatinAlmaBasarisiz;
}
