// Stands in for the Unity editor: the scenes "beginning", "Loading" and "ripigu_1_1" and the
// prefabs, with only the objects and components the scripts look up and the field values the
// editor would set.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    static GameObject coinPrefab;
    static GameObject[] enemyPrefabs;

    public static void Register()
    {
        Engine.RegisterScene("beginning", Beginning);
        Engine.RegisterScene("Loading", () => Obj("Loading", null, typeof(LoadingScreen)));
        Engine.RegisterScene("ripigu_1_1", Level);
        Prefabs();
    }

    static GameObject Obj(string name, Transform parent, params Type[] components)
    {
        return Fill(new GameObject(name), parent, components);
    }

    static GameObject UI(string name, Transform parent, params Type[] components)
    {
        return Fill(new GameObject(name, typeof(RectTransform)), parent, components);
    }

    static GameObject Fill(GameObject go, Transform parent, Type[] components)
    {
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(0, 0, 0);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    static GameObject Label(Transform parent, string name, string contentid)
    {
        GameObject go = UI(name, parent, typeof(Text), typeof(language));
        go.GetComponent<language>().contentid = contentid;
        return go;
    }

    static GameObject Button(Transform parent, string name, params Type[] scripts)
    {
        GameObject go = UI(name, parent, typeof(Button));
        foreach (Type t in scripts) go.AddComponent(t);
        return go;
    }

    static GameObject Node(Transform canvas, string name, params Type[] scripts)
    {
        GameObject node = UI(name, canvas, scripts);
        Button(node.transform, "exit", typeof(shopexit));
        return node;
    }

    static void Camera(params Type[] scripts)
    {
        GameObject cam = Obj("Main Camera", null, scripts);
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
    }

    static void Beginning()
    {
        Camera(typeof(Camera));
        Transform canvas = UI("Canvas", null).transform;
        GameObject titleText = UI("title", canvas, typeof(Text));
        titleText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 450);
        for (int i = 1; i <= 3; i++) UI("TextMeshPro Text" + i, titleText.transform, typeof(TextMeshProUGUI));
        string[] menu = { "Start", "Shop", "Language", "aboutUS", "treasure" };
        Type[] menuScripts = { typeof(StartAsync), typeof(shopAlive), typeof(languageAlive), typeof(aboutusAlive), typeof(adAlive) };
        for (int i = 0; i < menu.Length; i++) Label(Button(canvas, menu[i], menuScripts[i]).transform, "Text", (i + 1).ToString());

        Transform shopNode = Node(canvas, "nodeShop", typeof(shop), typeof(MyIAPManager)).transform;
        UI("Gold", shopNode, typeof(TextMeshProUGUI));
        Transform content = UI("Content", UI("Viewport", UI("Scroll View", shopNode).transform).transform).transform;
        Transform buy = UI("buy", content).transform;
        Button(buy, "buy");
        Button(buy, "restore");
        for (int i = 1; i <= 3; i++)
        {
            Transform slot = UI("skill" + i, content).transform;
            foreach (string part in new[] { "skillName", "skillDesc", "skilllastT", "skillcdT", "cost" }) UI(part, slot, typeof(Text));
            UI("Text", Button(slot, "Upgrade" + i).transform, typeof(Text));
            Transform markers = UI("Image", slot).transform;
            for (int k = 1; k <= 5; k++) UI("Image" + k, markers).SetActive(false);
        }
        for (int i = 1; i <= 8; i++)
        {
            Transform card = UI("chara" + i, content).transform;
            foreach (string part in new[] { "charaName", "charaDesc", "cost" }) UI(part, card, typeof(Text));
            UI("Text", Button(card, "Get" + i).transform, typeof(Text));
        }
        shopNode.gameObject.SetActive(false);

        Transform languageBox = Node(canvas, "nodeLanguage", typeof(languageNode)).transform;
        UI("Text", languageBox, typeof(Text));
        foreach (string choice in new[] { "CHN", "ENG", "JPN" }) Button(languageBox, choice);
        languageBox.gameObject.SetActive(false);

        GameObject about = Node(canvas, "nodeAboutus");
        Label(about.transform, "Text", "15");
        about.SetActive(false);

        GameObject ad = Node(canvas, "nodeAd");
        Label(ad.transform, "Text", "16");
        Button(ad.transform, "watch", typeof(watch));
        ad.SetActive(false);

        canvas.gameObject.AddComponent<title>();

        GameObject walker = Obj("hero", null, typeof(Animator), typeof(heTittle));
        walker.transform.position = new Vector3(-6, 0, 0);
        walker.GetComponent<heTittle>().sp1 = 3;
        walker.GetComponent<heTittle>().sp2 = -3;
        Obj("enemy", walker.transform, typeof(Animator)).transform.localPosition = new Vector3(-1.5f, 0, 0);
    }

    static void Level()
    {
        Camera(typeof(Camera), typeof(cameracontrol));
        Obj("background", null, typeof(SpriteRenderer), typeof(bgchange), typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(100, 100, 1);
        Edge(new Vector2(-9.75f, -1), new Vector2(0.5f, 8.2f));
        Edge(new Vector2(9.75f, -1), new Vector2(0.5f, 8.2f));
        Edge(new Vector2(0, 3.35f), new Vector2(20, 0.5f));
        Edge(new Vector2(0, -5.35f), new Vector2(20, 0.5f));

        GameObject mainObject = Obj("main", null, typeof(main));
        mainObject.GetComponent<main>().Obj_Creat = coinPrefab;
        mainObject.GetComponent<main>().Ene_list = enemyPrefabs;
        Obj("GameObject", mainObject.transform, typeof(AudioSource));
        Obj("death", null, typeof(AudioSource));
        Obj("death2", null, typeof(AudioSource));

        Transform canvas = UI("Canvas", null).transform;
        UI("score", canvas, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>().text = "0";
        UI("Panel", canvas, typeof(touch));
        Transform skills = UI("skill", canvas, typeof(skill)).transform;
        foreach (string name in new[] { "ButtonAccelated", "ButtonBonus", "ButtonCall" })
        {
            Transform button = Button(skills, name).transform;
            UI("shadow", button, typeof(Image)).SetActive(false);
            UI("Text", button, typeof(Text));
        }
        GameObject over = UI("GameOver", canvas, typeof(gameover));
        UI("Score", over.transform, typeof(Text));
        UI("hScore", over.transform, typeof(Text));
        Button(over.transform, "restart", typeof(restart));
        Button(over.transform, "back", typeof(backTo));
        over.SetActive(false);
    }

    static void Edge(Vector2 position, Vector2 size)
    {
        GameObject edge = Obj("edge", null, typeof(BoxCollider2D));
        edge.tag = "edge";
        edge.transform.position = position;
        edge.GetComponent<BoxCollider2D>().size = size;
    }

    static GameObject Body(string name, string tag, Vector2 size, params Type[] components)
    {
        GameObject go = Engine.Prefab(Obj(name, null, components));
        go.tag = tag;
        go.GetComponent<BoxCollider2D>().size = size;
        return go;
    }

    static void Prefabs()
    {
        string[][] hints = { new[] { "prefeb/hint", "Text" }, new[] { "prefeb/hint２", "TextMeshPro Text" } };
        foreach (string[] h in hints)
        {
            GameObject root = UI(h[0].Substring(7), null);
            GameObject text = UI(h[1], root.transform, h[1] == "Text" ? typeof(Text) : typeof(TextMeshProUGUI), typeof(hint));
            text.GetComponent<hint>().second_h = 1;
            text.GetComponent<hint>().speed_h = 1;
            Resources.Register(h[0], root);
        }
        foreach (string name in new[] { "born", "die", "skill1", "skill2", "skill3" })
        {
            GameObject fx = Obj(name, null, typeof(Animator), typeof(effect));
            fx.GetComponent<Animator>().eventFunction = "killself";
            fx.GetComponent<Animator>().eventTime = 0.5f;
            Resources.Register("prefeb/" + name, fx);
        }
        for (int i = 1; i <= 8; i++)
        {
            GameObject h = Body("hero" + i, "haoren", new Vector2(0.5f, 0.8f), typeof(Rigidbody2D), typeof(Animator), typeof(BoxCollider2D), typeof(hero));
            h.GetComponent<hero>().fo = 3;
            Resources.Register("prefeb/hero" + i, h);
        }
        coinPrefab = Body("coin", "Untagged", new Vector2(0.4f, 0.4f), typeof(BoxCollider2D), typeof(coin));
        Type[] kinds = { typeof(enemy), typeof(enemy_1), typeof(enemy_2) };
        enemyPrefabs = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            enemyPrefabs[i] = Body(kinds[i].Name, "huairen", new Vector2(0.5f, 0.6f), typeof(Rigidbody2D), typeof(Animator), typeof(BoxCollider2D), typeof(SpriteRenderer), kinds[i]);
        }
        enemyPrefabs[0].GetComponent<enemy>().speed = 2;
        enemyPrefabs[1].GetComponent<enemy_1>().speed = 4;
        enemyPrefabs[2].GetComponent<enemy_2>().speed = 2;
    }
}
