/*
 * Wraps PlayerPrefs so each setting is stored under the name of its DataType member, and every
 * save or delete calls PlayerPrefs.Save to write the change to disk at once.
 */
using UnityEngine;

/// <summary>
/// Settings kept in PlayerPrefs, one key per DataType named after it.
/// </summary>
public class LocalData : MonoSingleton<LocalData>
{
    /// <summary>
    /// The member names are the stored keys, so renaming one loses any value saved under the old
    /// name.
    /// </summary>
    public enum DataType { BgmVolume, effectVolume, Guest, IsGuest }

    /// <summary>
    /// A volume never saved reads as full (1).
    /// </summary>
    public float LoadFloat(DataType type, float defaultValue = 1f)
    {
        return PlayerPrefs.GetFloat(type.ToString(), defaultValue);
    }

    public void SaveFloat(DataType type, float value)
    {
        PlayerPrefs.SetFloat(type.ToString(), value);
        PlayerPrefs.Save();
    }

    public string LoadString(DataType type)
    {
        // A key never saved reads as an empty string.
        return PlayerPrefs.GetString(type.ToString(), string.Empty);
    }

    public void SaveString(DataType type, string value)
    {
        PlayerPrefs.SetString(type.ToString(), value);
        PlayerPrefs.Save();
    }

    public bool LoadBool(DataType type)
    {
        // Booleans are stored as the ints 1 and 0, and a key never saved reads as false.
        return PlayerPrefs.GetInt(type.ToString(), 0) != 0;
    }

    public void SaveBool(DataType type, bool value)
    {
        PlayerPrefs.SetInt(type.ToString(), value ? 1 : 0);
        PlayerPrefs.Save();
    }

    public void RemoveKey(DataType type)
    {
        PlayerPrefs.DeleteKey(type.ToString());
        PlayerPrefs.Save();
    }
}
