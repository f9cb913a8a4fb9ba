using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the game's texts in the current language. They are read from the texts file in
/// Resources/Texts, one "key=text" per line, and everything after the first "=" is the text.
/// </summary>
public class TextManager : MonoBehaviour
{
    public static TextManager instance = null;

    // The colour a UI text has in the scene before any script changes it.
    public static readonly Color defaultTextColor = new Color(50f / 255f, 50f / 255f, 50f / 255f);

    private string currentLanguage = "en";
    private Dictionary<string, string> texts = new Dictionary<string, string>();

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
            LoadTexts();
        }
        else
        {
            DestroyImmediate(this.gameObject);
        }
    }

    private void LoadTexts()
    {
        TextAsset textsFile = Resources.Load<TextAsset>("Texts/" + currentLanguage);
        foreach (string line in textsFile.text.Split('\n'))
        {
            int separator = line.IndexOf('=');
            if (separator > 0)
            {
                texts[line.Substring(0, separator)] = line.Substring(separator + 1).TrimEnd('\r');
            }
        }
    }

    /// <summary>
    /// A key that is not in the texts file is logged and gives null.
    /// </summary>
    public string GetTextInCurrentLanguage(string key)
    {
        string text;
        if (!texts.TryGetValue(key, out text))
        {
            Debug.LogError("No text for " + key + " in language " + currentLanguage);
        }
        return text;
    }
}
