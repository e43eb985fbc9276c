// Stand-in for the EVP vehicle physics asset (outside code): the fields the game reads and sets.
// There is no driving model: speed is worked out each frame from how far the car moved.
using UnityEngine;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
        public float speed;
        public bool sleep;
        public bool repairNow;
        public float currentFuel;
        public float m_fuelMax;
        public bool isFuelOver;
        Vector3 lastPosition;

        void Start() => lastPosition = transform.position;

        void Update()
        {
            if (Time.deltaTime > 0) speed = Vector3.Distance(transform.position, lastPosition) / Time.deltaTime;
            lastPosition = transform.position;
        }
    }
}
