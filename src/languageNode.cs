/*
 * Lets the player choose Chinese, English or Japanese. Each of the three child buttons stores a
 * code in PlayerPrefs under "language" and then refreshes the child Text. That label shows
 * language.content("31") followed by the chosen language's own name.
 */
using UnityEngine;
using UnityEngine.UI;

public class languageNode : MonoBehaviour
{

    Button buttC;
    Button buttE;
    Button buttJ;
    // Use this for initialization
    void Start()
    {
        // Refreshing before the buttons are looked up means the label reflects the saved choice
        // when it is first shown.
        UpdateLan();
        buttC = transform.FindChild("CHN").GetComponent<Button>();
        buttE = transform.FindChild("ENG").GetComponent<Button>();
        buttJ = transform.FindChild("JPN").GetComponent<Button>();
        buttC.onClick.AddListener(changeC);
        buttE.onClick.AddListener(changeE);
        buttJ.onClick.AddListener(changeJ);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void UpdateLan()
    {
        // language.lan is reloaded from PlayerPrefs on every refresh. A stored value other than
        // the three codes leaves the label text unchanged.
        language.lan = PlayerPrefs.GetString("language");
        if (language.lan == "chn")
        {
            transform.FindChild("Text").GetComponent<Text>().text = language.content("31") + "中文";

        }
        else if (language.lan == "eng")
        {
            transform.FindChild("Text").GetComponent<Text>().text = language.content("31") + "English";

        }
        else if (language.lan == "jpn")
        {
            transform.FindChild("Text").GetComponent<Text>().text = language.content("31") + "日本語";

        }
    }

    void changeC()
    {
        PlayerPrefs.SetString("language", "chn");
        UpdateLan();
    }
    void changeE()
    {
        PlayerPrefs.SetString("language", "eng");
        UpdateLan();
    }
    void changeJ()
    {
        PlayerPrefs.SetString("language", "jpn");
        UpdateLan();
    }
}
