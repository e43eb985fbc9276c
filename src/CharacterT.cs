using UnityEngine;

/// <summary>
/// A passenger of the taxi; GameManager sets its id and which one is the target.
/// </summary>
public class CharacterT : MonoBehaviour
{
    public int id;
    public bool isTargetted;
}
