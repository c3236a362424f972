// The host example: does Unity's part. It builds the scenes Intro and Game as the scenes hold
// them (root objects, components and the references the scripts read), loads Intro and runs the
// frame loop, printing the log.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        float seconds = 30f;
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--seconds")
            {
                seconds = float.Parse(args[i + 1]);
            }
        }
        Scenes.Register();
        SceneManager.LoadSceneAsync("Intro");
        for (float t = 0f; t < seconds; t += 0.5f)
        {
            EngineLoop.Run(0.5f);
            // A new player signs up when the sign-up popup asks.
            GameObject signup = GameObject.Find("Button_signup");
            if (signup != null && signup.activeInHierarchy && signup.GetComponent<BoxCollider>().enabled)
            {
                Debug.Log("host: the player taps " + signup.name);
                signup.SendMessage("OnClick", null);
            }
        }
        Debug.Log("host: scene " + SceneManager.GetActiveScene().name + (GameManager.gm != null ? ", GameManager live" : ""));
    }
}

public static class Scenes
{
    public static void Register()
    {
        SceneManager.RegisterScene("Intro", BuildIntro);
        SceneManager.RegisterScene("Game", BuildGame);
    }

    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Child<T>(GameObject parent, string name, bool active = true) where T : Component
    {
        return Child(parent, name, active).AddComponent<T>();
    }

    // Intro: GPGSMng (kept across scenes) with the NetworkManager, and the Intro UI.
    static void BuildIntro()
    {
        GameObject ui = new GameObject("UI Root");
        GameObject mng = new GameObject("GPGSMng");
        GPGSMng g = mng.AddComponent<GPGSMng>();
        mng.AddComponent<NetworkManager>();
        g.UIRoot = ui;
        g.popup_root = Child(ui, "popup_root");
        g.lab_LoadDataName = Child<UILabel>(ui, "Label_LoadDataName");
        g.LoginSetTxt = Child<UILabel>(ui, "Label_LoginSet");
        g.user_id = Child<UILabel>(ui, "Label_user_id");
        g.IntroLOADING = Child(ui, "IntroLOADING", false);
    }

    // Game: GameManager with the popups, buttons and labels its code reads.
    static void BuildGame()
    {
        GameObject ui = new GameObject("UI Root");
        GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
        GameManager.swordUIBoxPopUpParent = Child(ui, "swordUIBoxPopUpParent");

        gm.ETC_GAMEOBJECT = new GameObject[26];
        for (int i = 0; i < gm.ETC_GAMEOBJECT.Length; i++)
        {
            gm.ETC_GAMEOBJECT[i] = Child(ui, "ETC_GAMEOBJECT" + i, false);
        }
        gm.label_etc = new UILabel[8];
        for (int i = 0; i < gm.label_etc.Length; i++)
        {
            gm.label_etc[i] = Child<UILabel>(ui, "label_etc" + i);
        }
        gm.label_etc[7].transform.parent = gm.ETC_GAMEOBJECT[2].transform;

        GameManager.OBJ_Notic = Child(ui, "popup_notic", false);
        gm.notic_title_bg = Child<UISprite>(GameManager.OBJ_Notic, "Sprite_title");
        gm.lab_conf_info = Child<UILabel>(GameManager.OBJ_Notic, "Label_info");
        gm.notic_ok_button = Child<ButtonMng>(GameManager.OBJ_Notic, "Button_ok");
        gm.notic_no_button = Child<ButtonMng>(GameManager.OBJ_Notic, "Button_no");
        BuildOptions(ui);
    }

    // The options tab (closed) with its labels and switches; the cafe and language buttons sit apart.
    public static OptionTap OptionTab;

    static void BuildOptions(GameObject ui)
    {
        GameObject tab = Child(ui, "OptionTap", false);
        OptionTap opt = OptionTab = tab.AddComponent<OptionTap>();
        void Set(string field, object value) { typeof(OptionTap).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(opt, value); }
        Set("label_BurnIn", Child<UILabel>(tab, "Label_BurnIn"));
        Set("label_DamageText", Child<UILabel>(tab, "Label_DamageText"));
        Set("spr_DamageOnOff", Child<UISprite>(tab, "Sprite_DamageOnOff"));
        Set("spr_DamageOnOff_txt1", Child<UILabel>(tab, "Label_DamageOnOff"));
        Set("Label_Fiver_OnOff", Child<UILabel>(tab, "Label_Fiver_OnOff"));
        Set("Sprite_Fiver_OnOff", Child<UISprite>(tab, "Sprite_Fiver_OnOff"));
        Set("spr_ShareBg", Child<UISprite>(tab, "Sprite_ShareBg"));
        Set("chuchun", Child(tab, "Button_chuchun"));
        GameObject cafe = Child(tab, "Button_cafe");
        cafe.transform.localPosition = new Vector3(-120f, 0f, 0f);
        Set("cafe", cafe);
        Set("language", Child(tab, "Button_language"));
    }
}
