// Part of the vehicle asset stand-ins (EVP, RCC): there is no driving model, so a vehicle's speed is
// worked out each frame from how far it moved.
using UnityEngine;

public class SpeedFromMotion : MonoBehaviour
{
    public float speed;
    Vector3 lastPosition;

    protected void Start() => lastPosition = transform.position;

    protected void Update()
    {
        if (Time.deltaTime > 0) speed = Vector3.Distance(transform.position, lastPosition) / Time.deltaTime;
        lastPosition = transform.position;
    }
}
