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
        BuildFamily(gm, ui);
    }

    // The family tab (closed until the equipment popup opens it): EquipmentTap_aFamilyInit with
    // its list (row template), sort buttons, raffle block and free pick; the field-family manager.
    static void BuildFamily(GameManager gm, GameObject ui)
    {
        GameObject tab = Child(ui, "EquipTap_family", false);
        EquipmentTap_aFamilyInit init = tab.AddComponent<EquipmentTap_aFamilyInit>();
        GameManager.equipInit_family = init;
        GameManager.uipanel_equipTap_family = tab.AddComponent<UIPanel>();
        GameManager.aFmy_chrt_mng = new aFamilyCharacterMng();
        void Set(object o, string field, object value)
        {
            o.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(o, value);
        }

        UIDraggablePanel2 list = Child<UIDraggablePanel2>(tab, "ScrollView");
        GameObject row = Child(list.gameObject, "Item_family");
        row.AddComponent<cUIScrollListBase>();
        EquipmentTap_aFamilyInfo info = row.AddComponent<EquipmentTap_aFamilyInfo>();
        info.obj_have = Child(row, "have");
        info.obj_no_have = Child(row, "no_have");
        info.obj_use = Child(info.obj_have, "Sprite_use");
        info.l_name = Child<UILabel>(info.obj_have, "Label_name");
        info.l_level = Child<UILabel>(info.obj_have, "Label_level");
        info.l_damage = Child<UILabel>(info.obj_have, "Label_damage");
        info.b_lvup = Child<EquipmentInfoButton>(info.obj_have, "Button_lvup");
        info.b_lvup.equipB = EquipButtonTag.InventoryFamilyLvUp;
        Set(init, "ud_panel2", list);
        foreach (string name in new[] { "NoFamily", "ListSortButtonRoot", "ps_raffle", "dia_raffle", "b_ticket", "p_ticket" })
        {
            Set(init, name, Child(tab, name));
        }
        foreach (string name in new[] { "b_l_sort_rating", "b_l_sort_wear", "family_allDmg", "b_ticket_cnt", "p_ticket_cnt", "rfl_presBarCnt", "l_raffle_p", "l_raffle_s",
            "l_raffle_x1dia", "l_raffle_d", "l_no_fmy_raffle_p", "l_no_fmy_raffle_s", "l_no_fmy_raffle_x1dia", "l_no_fmy_raffle_d", "allup_txt", "Deployed_all_txt" })
        {
            Set(init, name, Child<UILabel>(tab, name));
        }
        foreach (string name in new[] { "b_sort_rating", "b_sort_wear", "b_raffle_ps", "b_raffle_d", "allup_bm", "Deployed_all_bm" })
        {
            Set(init, name, Child<ButtonMng>(tab, name));
        }
        Set(init, "allup_bg", Child<UISprite>(tab, "allup_bg"));
        Set(init, "Deployed_all_bg", Child<UISprite>(tab, "Deployed_all_bg"));
        Set(init, "rfl_presBar", Child<UIProgressBar>(tab, "rfl_presBar"));
        Set(init, "l_raffle_icon", new[] { Child<UISprite>(tab, "l_raffle_icon0"), Child<UISprite>(tab, "l_raffle_icon1") });

        FreeFamilyPick pick = Child<FreeFamilyPick>(tab, "FreeFamilyPick");
        Set(pick, "free_f_pickTime", Child<UILabel>(pick.gameObject, "Label_pickTime"));
        Set(pick, "FreeButton", Child(pick.gameObject, "Button_free"));
        Set(pick, "onEff", Child(pick.gameObject, "onEff"));
        Set(pick, "refBtnTxt", Child<UILabel>(pick.gameObject, "Label_button"));
    }
}
