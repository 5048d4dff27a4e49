using UnityEngine;

/// <summary>
/// Local store over PlayerPrefs. Values are kept as plain strings, so PlayerPrefs reads the same
/// keys; a flag is "1" when on and "0" when off.
/// </summary>
public class ScurityCore
{
    public void Writing(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public string Reading(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public void EnableChicking(string key)
    {
        PlayerPrefs.SetString(key, "1");
    }

    public void DisableChicking(string key)
    {
        PlayerPrefs.SetString(key, "0");
    }

    /// <summary>
    /// A flag never written counts as on, so a fresh install starts with it enabled.
    /// </summary>
    public bool ChickingWithTrueValue(string key)
    {
        return !PlayerPrefs.HasKey(key) || PlayerPrefs.GetString(key) == "1";
    }

    public class Installation
    {
        /// <summary>
        /// The device's own id, so one device always signs in to one account.
        /// </summary>
        public string IdDevice()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }
    }
}
