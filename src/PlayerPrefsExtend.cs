using UnityEngine;

/// <summary>
/// Stores an int array in PlayerPrefs: its length under the key, each item under the key and its
/// index.
/// </summary>
public class PlayerPrefsExtend
{
    public static int[] GetIntArray(string key, int defaultValue, int defaultLength)
    {
        int[] array = new int[PlayerPrefs.GetInt(key, defaultLength)];
        for (int i = 0; i < array.Length; i++)
        {
            array[i] = PlayerPrefs.GetInt(key + "_" + i, defaultValue);
        }
        return array;
    }

    public static void SetIntArray(string key, int[] array)
    {
        PlayerPrefs.SetInt(key, array.Length);
        for (int i = 0; i < array.Length; i++)
        {
            PlayerPrefs.SetInt(key + "_" + i, array[i]);
        }
    }
}
