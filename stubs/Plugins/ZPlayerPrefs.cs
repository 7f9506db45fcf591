// Replacement for the asset-store plug-in ZPlayerPrefs: saves PlayerPrefs.
using UnityEngine;

public static class ZPlayerPrefs
{
    public static void Save()
    {
        PlayerPrefs.Save();
    }
}
