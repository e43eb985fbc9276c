using UnityEngine;

public class PetrolAlani : MonoBehaviour
{
    public bool carIn;
    // Start is called before the first frame update
    void Start()
    {

    }
    private void OnTriggerEnter(Collider c)
    {
        // Only the object's first collider counts, so a car with several colliders fires enter and
        // exit once.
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
    // Update is called once per frame
    void Update()
    {
        // The station menu opens only when the car is almost stopped; clearing carIn keeps it from
        // reopening each frame.
        if (carIn==true && Mathf.Abs(GameManager.instance.PlayerCar.GetComponent<EVP.VehicleController>().speed) <= 2)
        {
            GameManager.instance.ButtonEvents("CarInPetrol");
            carIn = false;
        }
    }
}
