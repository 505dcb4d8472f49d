// Stand-in for the PlayerPrefsX helper script: keeps a string array in PlayerPrefs as one string,
// its items joined by line breaks. Not the helper's own code.
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetStringArray(string key, string[] stringArray) => PlayerPrefs.SetString(key, string.Join("\n", stringArray));
}
