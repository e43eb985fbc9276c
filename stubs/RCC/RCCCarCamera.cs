// Stand-in for the RCC follow camera asset (outside code): it keeps behind and above playerCar,
// looking at it.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;

    void Update()
    {
        if (playerCar == null) return;
        transform.position = playerCar.position + playerCar.rotation * new Vector3(0, 3, -8);
        transform.LookAt(playerCar);
    }
}
