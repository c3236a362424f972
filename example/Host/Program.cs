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
        BuildAds(mng, g);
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
        BuildShop(gm, ui);
        BuildRebirth(ui);
    }

    // Sets a script's serialized fields, as the scene holds them: name, value, name, value…
    static void SetSerialized(object c, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
        {
            c.GetType().GetField((string)fields[i], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
        }
    }

    // The ads managers on GPGSMng's object (kept with it): Unity Ads/AppLovin (uADMng), AppLovin's
    // loader and listener (the SDK messages this object by name), AdMob and Tnk.
    static void BuildAds(GameObject mng, GPGSMng g)
    {
        g.uADMng = mng.AddComponent<UnityAdsManager>();
        mng.AddComponent<AdManager>();
        mng.AddComponent<AppLovinAdEventListener>();
        g.gAdMob = mng.AddComponent<GoogleAdMobManager>();
        g.tnkFactory = mng.AddComponent<TnkFactoryMng>();
    }

    // The shop (GameManager.aInit_cash): four tabs with their buttons; tab 0 lists the packages
    // (ObjList, row 0 its title), tab 1 the free station's video row, tab 3 single products with
    // their payment. The billing: InAppMng with its listener object, InappPaySender2 on
    // ETC_GAMEOBJECT[13]. The jewelry tab and the jewel kinds' effect colours.
    static void BuildShop(GameManager gm, GameObject ui)
    {
        GameObject shop = Child(ui, "popup_shop", false);
        ADSInit a = GameManager.aInit_cash = shop.AddComponent<ADSInit>();
        a.ads_tap = new GameObject[4];
        a.bottomBtn = new UISprite[4];
        for (int i = 0; i < 4; i++)
        {
            a.ads_tap[i] = Child(shop, "ads_tap" + i);
            a.bottomBtn[i] = Child<UISprite>(shop, "bottomBtn" + i);
        }
        string[] rows = { "Label_title", "com.mobs.sword_startpackage", "com.mobs.sword_startpackage2", "com.mobs.beginnerset1", "com.mobs.sword_weekblessing",
            "com.mobs.sword_diamond110", "com.mobs.sword_magicfinger1", "com.mobs.sword_mechanicfinger_1" };
        GameObject[] list = new GameObject[5];
        for (int i = 0; i < rows.Length; i++)
        {
            ButtonInAppBuy b = Child<ButtonInAppBuy>(a.ads_tap[i < 5 ? 0 : 3], rows[i]);
            b.productName = rows[i];
            b.purcTypeTag = i == 6 ? PurchaseTypeTag.G_Cash_Dia : i == 7 ? PurchaseTypeTag.G_Cash_Potion : PurchaseTypeTag.Cash;
            if (i < 5)
            {
                list[i] = b.gameObject;
            }
        }
        ADSInfo video = Child<ADSInfo>(a.ads_tap[1], "ads_video");
        SetSerialized(video, "btn_video", Child(video.gameObject, "Button_video"));
        a.aInfo = new ADSInfo[] { video };
        SetSerialized(a, "main_init", 1, "ObjList", list);

        gm.ETC_GAMEOBJECT[13].AddComponent<InappPaySender2>();
        GameObject iap = new GameObject("InAppMng");
        iap.AddComponent<Prime31.InAppMng>().GoogleIABEventListenerObject = Child<Prime31.GoogleIABEventListener>(iap, "GoogleIABEventListener", false).gameObject;

        gm.jryInit = Child<JewelryInit>(ui, "jewelry_tap");
        gm.jryInit.Eff_InvenExpend = Child(gm.jryInit.gameObject, "Eff_InvenExpend", false);
        SetSerialized(gm.jryInit, "lab_inven_size", Child<UILabel>(gm.jryInit.gameObject, "Label_inven_size"));
        gm.main_eff_jry_color = new Color[] { Color.red, Color.green, new Color(0f, 0f, 1f), new Color(1f, 1f, 0f), Color.white };
    }

    // The rebirth popup: the rating info, the 11 rating rows (their template row first) and the
    // three rebirth shop items, each with icon, rating and count labels, buy button and backdrop.
    static void BuildRebirth(GameObject ui)
    {
        GameObject juven = Child(ui, "popup_juvenescence");
        GameObject reward = Child(juven, "obj_reward");
        SetSerialized(juven.AddComponent<JuvenescenceInfo>(), "obj_main", juven.transform, "obj_reward", reward,
            "label", new UILabel[] { Child<UILabel>(reward, "Label_rating"), Child<UILabel>(reward, "Label_next"), Child<UILabel>(reward, "Label_count") });
        UIDraggablePanel2 panel = Child<UIDraggablePanel2>(juven, "rating_list");
        BuyRow(Child<RebirthRatingPSBuyInfo>(panel.gameObject, "rating_row"));
        SetSerialized(juven.AddComponent<RebirthRatingBuyInit>(), "uiDrag_panel2", panel, "cType", 0);
        for (int t = 0; t < 3; t++)
        {
            SetSerialized(BuyRow(Child<PSDBuyDiamondCousume>(juven, "psd_buy" + t)), "type", t);
        }
    }

    static Component BuyRow(Component row)
    {
        GameObject go = row.gameObject;
        SetSerialized(row, "uisprite_iCon", Child<UISprite>(go, "Sprite_icon"), "uilabel_rating", Child<UILabel>(go, "Label_rating"),
            "uilabel_count", Child<UILabel>(go, "Label_count"), "btn_buy", Child<ButtonMng>(go, "Button_buy"), "uisprite_diaBg", Child<UISprite>(go, "Sprite_diaBg"));
        return row;
    }
}
