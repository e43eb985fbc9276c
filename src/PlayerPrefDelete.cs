/*
 * Erases every PlayerPrefs key, so saved settings, car choice and damage fall back to their
 * defaults.
 */
using UnityEngine;

public class PlayerPrefDelete : MonoBehaviour
{
    public void Pref()
    {
        PlayerPrefs.DeleteAll();
    }
}
