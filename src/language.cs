/*
 * Sets the Text on this object to the string for contentid in the current language, looked up
 * through gameconfigreader.self. The language code is static, so all instances share it, and it is
 * read from PlayerPrefs. When nothing is saved, it comes from the system language and is then
 * saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class language : MonoBehaviour
{
    public static string lan;
    private string lanBefore;

    public string contentid;
    // Use this for initialization
    void Start()
    {

        updateLAn();
    }

    // Update is called once per frame
    void Update()
    {
        // Every instance checks the shared code each frame and updates its text once that code
        // changes.
        if (lanBefore != lan)
        {
            updateLAn();
        }
    }

    public static string content(string id)
    {
        return gameconfigreader.self.FindData("content", id, lan);
    }

    void updateLAn()
    {
        lan = PlayerPrefs.GetString("language");
        // An empty string means no language has been saved yet.
        if (lan == string.Empty)
        {
            if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                lan = "chn";
                PlayerPrefs.SetString("language", "chn");
            }
            else if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                lan = "jpn";
                PlayerPrefs.SetString("language", "jpn");
            }
            else
            {
                lan = "eng";
                PlayerPrefs.SetString("language", "eng");
            }
        }

        // The object must have a Text component.
        transform.GetComponent<Text>().text = gameconfigreader.self.FindData("content", contentid, lan);
        lanBefore = lan;
    }
}
