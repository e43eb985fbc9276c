using UnityEngine;

/// <summary>
/// The truck game's coins.
/// </summary>
public class CoinController : MonoBehaviour
{
    public static int coinCount;
}
