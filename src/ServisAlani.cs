/*
 * Opens the repair panel once the player car slows to a near stop inside this trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class ServisAlani : MonoBehaviour
{
    public bool carIn;
    private void OnTriggerEnter(Collider c)
    {
        // Only the first Collider on a Player-tagged object counts, so extra colliders on the car
        // are ignored.
        if (c == c.gameObject.GetComponents<Collider>()[0] && c.tag == "Player")//araç içeri girerse
        {
            carIn = true;
        }
    }

    private void OnTriggerExit(Collider c)
    {
        if (c == c.gameObject.GetComponents<Collider>()[0] && c.tag == "Player")//araç dışarı çıkarsa
        {
            carIn = false;
        }
    }
    void Update()
    {
        // At an absolute speed of 2 or less the panel opens. carIn is then cleared, so the car
        // must leave and re-enter to open it again.
        if (carIn==true && Mathf.Abs(GameManager.instance.PlayerCar.GetComponent<EVP.VehicleController>().speed) <= 2)
        {
            MobileButtons.instance.CanAlim.SetActive(true);
            if (GameManager.instance.damageCount == 0)
            {
                MobileButtons.instance.CanAlimStatus.GetComponent<Text>().text = "Can Dolu!";
            }
            carIn = false;
        }
    }

}
