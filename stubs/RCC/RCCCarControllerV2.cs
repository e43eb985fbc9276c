// Stand-in for the RCC car controller asset (outside code): speed, worked out each frame from how
// far the truck moved. There is no driving model.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public float speed;
    Vector3 lastPosition;

    void Start() => lastPosition = transform.position;

    void Update()
    {
        if (Time.deltaTime > 0) speed = Vector3.Distance(transform.position, lastPosition) / Time.deltaTime;
        lastPosition = transform.position;
    }
}
