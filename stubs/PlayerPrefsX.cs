// Stand-in for the PlayerPrefsX helper script: int arrays kept in PlayerPrefs, here as comma-separated
// strings.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    /// <summary>The saved array, or defaultSize copies of defaultValue when none is saved.</summary>
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key)) return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
        string saved = PlayerPrefs.GetString(key);
        return saved == "" ? new int[0] : saved.Split(',').Select(int.Parse).ToArray();
    }

    public static void SetIntArray(string key, int[] intArray) => PlayerPrefs.SetString(key, string.Join(",", intArray));
}
