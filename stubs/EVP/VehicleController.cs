// Stand-in for the EVP vehicle physics asset (outside code): the fields the game reads and sets,
// and a speed worked out from how far the car moved (SpeedFromMotion).
namespace EVP
{
    public class VehicleController : SpeedFromMotion
    {
        public bool sleep;
        public bool repairNow;
        public float currentFuel;
        public float m_fuelMax;
        public bool isFuelOver;
    }
}
