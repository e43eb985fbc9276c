/*
 * Keeps a minimap camera over the player car. The first Update binds the Point marker and Player
 * to GameManager's PlayerCar. Later frames hold the camera Height above the car, looking down and
 * turned with its heading.
 */
using UnityEngine;

public class MiniMap : MonoBehaviour
{
    public GameObject point;
    public Transform MiniMapCamera;
    Transform Player;
    public float Height;
    // Update is called once per frame
    void Update()
    {
        if (Player == null)
        {
            point.GetComponent<Point>().Target = GameManager.instance.PlayerCar.transform;
            point.GetComponent<Point>().isReady = true;
            Player = GameManager.instance.PlayerCar.transform;
        }
        else
        {
            MiniMapCamera.position = new Vector3(Player.position.x, Player.position.y + Height, Player.position.z);
            MiniMapCamera.rotation = Quaternion.Euler(90f, Player.eulerAngles.y, 0f);
        }

    }
}
