using UnityEngine;

/// <summary>
/// Added to the spawned truck: the index of the level it was spawned in.
/// </summary>
public class LevelSecim : MonoBehaviour
{
    public int bolum;
}
