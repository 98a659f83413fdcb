/*
 * Serializable player settings; audio starts switched on.
 */
using UnityEngine;

[System.Serializable]
public class SettingsData
{
    public bool AudioOn;

    public SettingsData ()
    {
        AudioOn = true;
    }


}
