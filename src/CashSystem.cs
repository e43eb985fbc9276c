using UnityEngine;

/// <summary>
/// The player's cash, kept in PlayerPrefs so it carries over between scenes and sessions.
/// </summary>
public static class CashSystem
{
    public static float getCash()
    {
        return PlayerPrefs.GetFloat("Cash");
    }

    /// <summary>
    /// A negative amount spends; callers check getCash first.
    /// </summary>
    public static void CashAddRemove(float amount)
    {
        PlayerPrefs.SetFloat("Cash", getCash() + amount);
    }
}
