// Replacement for the asset-store plug-in SecurePlayerPrefs: keeps the strings in PlayerPrefs, without its encryption.
using UnityEngine;

public static class SecurePlayerPrefs
{
    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static string GetString(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }
}
