using UnityEngine;

/// <summary>
/// A passenger of the taxi. The player's car picks the target passenger up by driving into it,
/// and sets it down by stopping inside its drop-off area, YolcuBirakmaAlanlari[id], where the
/// fare on GameManager's meter is paid.
/// </summary>
public class CharacterT : MonoBehaviour
{
    public int id;
    public bool isTargetted;

    private void OnTriggerEnter(Collider c)
    {
        if (isTargetted && c.gameObject == GameManager.instance.PlayerCar)
        {
            isTargetted = false;
            GameManager.instance.yolcuAlindi = true;
            GameManager.instance.TargetId = id;
            // The meter counts from where the passenger got in.
            GameManager.instance.lastPosition = c.transform.position;
            GameManager.instance.YolcuBirakmaAlanlari[id].gameObject.SetActive(true);
        }
    }

    void Update()
    {
        GameManager game = GameManager.instance;
        // Set down only once the car is almost stopped inside the area, as the stations check.
        if (game.yolcuAlindi && game.TargetId == id
            && game.YolcuBirakmaAlanlari[id].GetComponent<Collider>().bounds.Contains(game.PlayerCar.transform.position)
            && Mathf.Abs(game.PlayerCar.GetComponent<EVP.VehicleController>().speed) <= 2)
        {
            CashSystem.CashAddRemove(game.kazanilanPara);
            game.yolcuAlindi = false;
            PlayerPrefs.SetInt("EnSonBirakilanYolcuId", id + 1);
            game.YolcuBirakmaAlanlari[id].gameObject.SetActive(false);
            gameObject.SetActive(false);
            MobileButtons.instance.MissionCompleted.SetActive(true);
        }
    }
}
