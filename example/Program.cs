// Stands in for the Unity player: loads "beginning", runs 0.02 s frames and turns typed commands
// (click, down, up, wait, show) into clicks, touches and time; at the end of input it saves
// PlayerPrefs.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    public const float FrameTime = 0.02f;

    static Player() { Scenes.Register(); }

    public static void Boot()
    {
        SceneManager.LoadScene("beginning");
        Engine.Frame(FrameTime);
    }

    public static void Main()
    {
        Boot();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try { Console.Write(Do(line)); }
            catch (Exception e) { Debug.LogError(e); }
        }
        PlayerPrefs.Save();
    }

    /// <summary>Runs one typed command and returns what it prints.</summary>
    public static string Do(string line)
    {
        string[] words = line.Trim().Split(' ');
        string rest = line.Trim().Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "click":
                Button button = Find(rest)?.GetComponent<Button>();
                if (button == null || !button.gameObject.activeInHierarchy || !button.enabled || !button.interactable)
                    return "nothing to click at " + rest + "\n";
                button.onClick.Invoke();
                Engine.Frame(FrameTime);
                return "";
            case "down":
            case "up":
                if (words.Length < 4) return "usage: " + words[0] + " PATH X Y\n";
                string path = string.Join(" ", words.Skip(1).Take(words.Length - 3));
                var data = new PointerEventData { position = new Vector2(Number(words[words.Length - 2]), Number(words[words.Length - 1])) };
                GameObject target = Find(path);
                if (target == null || !target.activeInHierarchy) return "nothing to touch at " + path + "\n";
                if (words[0] == "down") target.GetComponent<IPointerDownHandler>()?.OnPointerDown(data);
                else target.GetComponent<IPointerUpHandler>()?.OnPointerUp(data);
                Engine.Frame(FrameTime);
                return "";
            case "wait":
                Engine.Run(Number(rest), FrameTime);
                return "";
            case "show":
                return Show();
            case "":
                return "";
            default:
                return "commands: click PATH, down PATH X Y, up PATH X Y, wait SECONDS, show\n";
        }
    }

    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    /// <summary>The scene object at a path of names from a root object, active or not.</summary>
    public static GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        GameObject root = Engine.Objects.FirstOrDefault(o => o.transform.parent == null && o.name == parts[0]);
        if (root == null || parts.Length == 1) return root;
        return root.transform.Find(string.Join("/", parts.Skip(1)))?.gameObject;
    }

    /// <summary>The text shown at a path: a Text's or a TextMeshProUGUI's.</summary>
    public static string TextAt(string path) { return TextOf(Find(path)); }

    static string TextOf(GameObject go)
    {
        return go?.GetComponent<Text>()?.text ?? go?.GetComponent<TextMeshProUGUI>()?.text;
    }

    static string Show()
    {
        var output = new StringBuilder();
        foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            string path = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.gameObject.name + "/" + path;
            string text = TextOf(go);
            output.Append(path + " " + go.transform.position + (text == null ? "" : " \"" + text + "\"") + "\n");
        }
        return output.ToString();
    }
}
