// The host example: does Unity's part. It builds the scenes Intro and Game as the scenes hold
// them (root objects, components and the references the scripts read), loads Intro and runs the
// frame loop, printing the log.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds the Intro and Game scenes in code and drives them. Main reads an optional --seconds
/// value, registers the two builders with SceneManager, requests Intro, then steps the loop in
/// half-second passes and taps the sign-up button whenever it is found active with its collider
/// enabled. Each builder creates root objects, hangs children under them through Child, and wires
/// scripts either through public fields or, through SetSerialized and BuildFamily's Set, by
/// reflection on field names. BuildGame must fill ETC_GAMEOBJECT before its helpers index it, and
/// BuildShop must run before BuildEquipment, which reads gm.jryInit. Objects given HiddenAtStart
/// stay active through loading and switch themselves off in their first Start.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Run length used when no --seconds pair is given.
        float seconds = 30f;
        // The i + 1 bound means a value always follows the flag, so a trailing "--seconds" with
        // nothing after it is ignored. When the flag repeats, the last pair wins. float.Parse
        // throws on text that is not a number.
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--seconds")
            {
                seconds = float.Parse(args[i + 1]);
            }
        }
        // Intro and Game get their builders here, before the load below names Intro.
        Scenes.Register();
        SceneManager.LoadSceneAsync("Intro");
        // Steps of 0.5 are exact in binary, so the default 30 gives exactly 60 passes. A value
        // that is not a multiple, such as 1.2, runs passes at t = 0, 0.5 and 1.0: three passes,
        // 1.5 seconds in all.
        for (float t = 0f; t < seconds; t += 0.5f)
        {
            EngineLoop.Run(0.5f);
            // A new player signs up when the sign-up popup asks.
            GameObject signup = GameObject.Find("Button_signup");
            // The button is tapped on every pass where all three checks hold. It keeps being
            // pressed until something hides it or disables its collider.
            if (signup != null && signup.activeInHierarchy && signup.GetComponent<BoxCollider>().enabled)
            {
                Debug.Log("host: the player taps " + signup.name);
                // Delivers OnClick by name to the scripts on the button's object, the way a tap
                // reaches them.
                signup.SendMessage("OnClick", null);
            }
        }
        // The final report gives the scene active after the last pass, plus a note when the static
        // GameManager.gm has been set.
        Debug.Log("host: scene " + SceneManager.GetActiveScene().name + (GameManager.gm != null ? ", GameManager live" : ""));
    }
}

// Scene objects held open at load, so that their scripts' first OnEnable runs with the scene, and
// hidden before the first frame's play.
public class HiddenAtStart : MonoBehaviour
{
    /// <summary>
    /// Start runs once, after the object's OnEnable and before its first Update. Switching the
    /// object off also takes its children out of the hierarchy, since activeInHierarchy needs every
    /// parent active.
    /// </summary>
    void Start()
    {
        gameObject.SetActive(false);
    }
}

public static class Scenes
{
    public static void Register()
    {
        // Each name maps to the method that creates that scene's objects.
        SceneManager.RegisterScene("Intro", BuildIntro);
        SceneManager.RegisterScene("Game", BuildGame);
    }

    /// <summary>
    /// Every non-root object in both scenes comes from here. The child is parented before
    /// SetActive, so the active flag applies to an object already in place under parent. With the
    /// default true the object is simply left active.
    /// </summary>
    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Returns the added component rather than the object, so callers reach the GameObject through
    /// .gameObject when they need it.
    /// </summary>
    static T Child<T>(GameObject parent, string name, bool active = true) where T : Component
    {
        return Child(parent, name, active).AddComponent<T>();
    }

    // A button with its tag, and an NGUI button that calls a script's public method.
    static ButtonMng TagButton(GameObject parent, string name, ButtonTag bt)
    {
        ButtonMng b = Child<ButtonMng>(parent, name);
        b.bt = bt;
        return b;
    }

    static void ClickTo(GameObject parent, string name, MonoBehaviour target, string method)
    {
        // The method is named by a string on target. Renaming that method in the script breaks the
        // click without a compile error.
        Child<UIButton>(parent, name).onClick.Add(new EventDelegate(target, method));
    }

    // Intro: GPGSMng (kept across scenes) with the NetworkManager, and the Intro UI.
    static void BuildIntro()
    {
        // UI Root and GPGSMng are created with no parent, so they are the Intro scene's roots.
        // Every other Intro object hangs under UI Root.
        GameObject ui = new GameObject("UI Root");
        GameObject mng = new GameObject("GPGSMng");
        GPGSMng g = mng.AddComponent<GPGSMng>();
        mng.AddComponent<NetworkManager>();
        g.UIRoot = ui;
        g.popup_root = Child(ui, "popup_root");
        g.lab_LoadDataName = Child<UILabel>(ui, "Label_LoadDataName");
        g.LoginSetTxt = Child<UILabel>(ui, "Label_LoginSet");
        g.user_id = Child<UILabel>(ui, "Label_user_id");
        // IntroLOADING starts switched off, unlike the other Intro children.
        g.IntroLOADING = Child(ui, "IntroLOADING", false);
        // The ads managers go on mng itself, so they share GPGSMng's object.
        BuildAds(mng, g);
    }

    // Game: GameManager with the popups, buttons and labels its code reads.
    static void BuildGame()
    {
        GameObject ui = new GameObject("UI Root");
        // GameManager lives on its own root, outside UI Root. Everything built below except the
        // InAppMng object is parented under ui.
        GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
        GameManager.swordUIBoxPopUpParent = Child(ui, "swordUIBoxPopUpParent");

        // Slots 0–25 are all created inactive. The helpers below use fixed indices into this array
        // (2, 13, 23, 24 and 25), so it must be filled before any of them runs and must keep at
        // least 26 entries.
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
        // Moving label 7 under ETC_GAMEOBJECT[2] makes it hide and show with that inactive object.
        gm.label_etc[7].transform.parent = gm.ETC_GAMEOBJECT[2].transform;

        // The notice popup is static on GameManager and starts inactive. Its title, text and two
        // buttons are built inside it.
        GameManager.OBJ_Notic = Child(ui, "popup_notic", false);
        gm.notic_title_bg = Child<UISprite>(GameManager.OBJ_Notic, "Sprite_title");
        gm.lab_conf_info = Child<UILabel>(GameManager.OBJ_Notic, "Label_info");
        gm.notic_ok_button = Child<ButtonMng>(GameManager.OBJ_Notic, "Button_ok");
        gm.notic_no_button = Child<ButtonMng>(GameManager.OBJ_Notic, "Button_no");
        // Order matters here. BuildShop fills gm.jryInit, which BuildEquipment reads. BuildCombat
        // and BuildEquipment each make their own object named "player" under ui, and these are two
        // separate objects.
        BuildIllust(gm, ui);
        BuildRanking(gm, ui);
        BuildCity(gm, ui);
        BuildOptions(gm, ui);
        BuildShop(gm, ui);
        BuildRebirth(gm, ui);
        BuildFamily(gm, ui);
        BuildCombat(gm, ui);
        BuildEquipment(gm, ui);
        BuildMain(gm, ui);
    }

    // The main screen's buttons, the share button (ETC_GAMEOBJECT[24], shown while sharing is on)
    // and the story popups (closed): the comic with its pages and buttons, the story choice's slots.
    static void BuildMain(GameManager gm, GameObject ui)
    {
        // The main-screen buttons get no target here. Each one's only setting is its ButtonTag.
        TagButton(ui, "Button_main_option", ButtonTag.Main_OptionTapOpen);
        TagButton(ui, "Button_main_story", ButtonTag.MeterStoryOpen);
        TagButton(ui, "Button_main_rank", ButtonTag.TotalRankOpen);
        TagButton(ui, "Button_main_city", ButtonTag.CityTapOpen);
        TagButton(ui, "Button_main_boss_collection", ButtonTag.BossCollectionOpen);
        TagButton(ui, "Button_main_making", ButtonTag.Main_MakingTapOpen);
        TagButton(ui, "Button_main_equip", ButtonTag.Main_EquipTapOpen);
        TagButton(ui, "Button_main_shop", ButtonTag.Main_AdsTapOpen);
        TagButton(ui, "Button_main_rebirth", ButtonTag.JuvenComnfirmNoti);
        // The share tag goes straight onto ETC_GAMEOBJECT[24], which stays inactive as BuildGame
        // created it.
        gm.ETC_GAMEOBJECT[24].AddComponent<ButtonMng>().bt = ButtonTag.SwordResultShare;

        StoryToonMng toon = gm.storyToonMng = Child<StoryToonMng>(ui, "popup_storyToon", false);
        // Nine pages, each a fresh empty Sprite, for the toon's storyList.
        Sprite[] pages = new Sprite[9];
        for (int i = 0; i < pages.Length; i++) { pages[i] = new Sprite(); }
        // One call sets five serialized fields in name/value pairs: the page renderer, the two
        // language sprites and the page list.
        SetSerialized(toon, "spriteRenderer", Child<SpriteRenderer>(toon.gameObject, "story_page"),
            "story_1_1_language_kr", new Sprite(), "story_1_1_language_en", new Sprite(), "storyList", pages);
        // Each label's object name equals the field it fills.
        foreach (string label in new[] { "meterNextStoryText", "nowStoryText", "NextCloseButtonText", "text1" })
        {
            SetSerialized(toon, label, Child<UILabel>(toon.gameObject, label));
        }
        // Button names are "Button_" plus the method, and each click calls that method on the
        // toon; for example, Button_B_Next calls B_Next.
        foreach (string method in new[] { "B_Back", "B_Next", "B_Skip" })
        {
            ClickTo(toon.gameObject, "Button_" + method, toon, method);
        }

        GameObject choice = gm.popup_storyChoice = Child(ui, "popup_storyChoice", false);
        StoryChoiceView view = choice.AddComponent<StoryChoiceView>();
        UISprite[] bg = new UISprite[6], img = new UISprite[6];
        UILabel[] meter = new UILabel[6], names = new UILabel[6];
        GameObject[] locks = new GameObject[6];
        // Slot i gets five parts sharing suffix i, for example boxBg3, stoty_img3,
        // story_open_meter3, story_name3 and lockObj3. The lock objects start active.
        for (int i = 0; i < 6; i++)
        {
            bg[i] = Child<UISprite>(choice, "boxBg" + i);
            img[i] = Child<UISprite>(choice, "stoty_img" + i);
            meter[i] = Child<UILabel>(choice, "story_open_meter" + i);
            names[i] = Child<UILabel>(choice, "story_name" + i);
            locks[i] = Child(choice, "lockObj" + i);
        }
        // The five arrays are handed over in the same slot order, so index i in each refers to one
        // slot.
        SetSerialized(view, "boxBg", bg, "stoty_img", img, "story_open_meter", meter, "lockObj", locks, "story_name", names);
        TagButton(choice, "Button_storyChoice_close", ButtonTag.TapClose);
    }

    // The illustration tap (closed): the illustration shown, its reward button and the labels.
    static void BuildIllust(GameManager gm, GameObject ui)
    {
        IllustInit ill = Child<IllustInit>(ui, "IllustTap", false);
        gm.illust_init = ill;
        ill.spr_illust = Child<UISprite>(ill.gameObject, "Sprite_illust");
        ill.eff_get = Child(ill.gameObject, "EFF_illust_get", false);
        // The reward button starts inactive. It gets a BoxCollider and the Reward tag.
        ill.bt_reward = Child<IllustTapGetReliceReward>(ill.gameObject, "Button_illust_reward", false);
        ill.bt_reward.gameObject.AddComponent<BoxCollider>();
        ill.bt_reward.bt = ILLUST_REWARD_BTN.Reward;
        // ill_Info is an IllustrationInfo added to the illustration sprite's object, not to the
        // button.
        ill.bt_reward.ill_Info = ill.spr_illust.gameObject.AddComponent<IllustrationInfo>();
        ill.lab_point = Child<UILabel>(ill.gameObject, "Label_illust_point");
        ill.lab_reward = Child<UILabel>(ill.gameObject, "Label_illust_reward");
        ill.lab_complete = Child<UILabel>(ill.gameObject, "Label_illust_complete");
        TagButton(ill.gameObject, "Button_illust_close", ButtonTag.IllustTapClose);
    }

    // The sword atlases and the ranking panel (closed): its list's row template with the ranked
    // player's preview, the own-rank label and the scrolling notice. The scene hands RankTotalClass
    // the panel and its Rank1_Init.
    static void BuildRanking(GameManager gm, GameObject ui)
    {
        // Each atlas is a UIAtlas component on its own child of ui.
        gm.atlas_sword_1_100 = Child<UIAtlas>(ui, "atlas_sword_1_100");
        gm.atlas_sword_101_130 = Child<UIAtlas>(ui, "atlas_sword_101_130");

        GameObject panel = Child(ui, "RankTop100", false);
        Rank1_Init init = panel.AddComponent<Rank1_Init>();
        UIDraggablePanel2 list = Child<UIDraggablePanel2>(panel, "ScrollView");
        SetSerialized(init, "uid_panel2", list);
        SetSerialized(init, "myrank", Child<UILabel>(panel, "Label_myrank"));
        TweenPosition move = Child<TweenPosition>(panel, "Label_move");
        SetSerialized(init, "text_move", move);
        SetSerialized(init, "text_move_labe", move.gameObject.AddComponent<UILabel>());
        // RankTotalClass receives the panel and its Rank1_Init through static fields.
        RankTotalClass.RankTop100_gObj = panel;
        RankTotalClass.total_rank_init = init;
        TagButton(panel, "Button_rank_close", ButtonTag.TapClose);

        // The row is built inactive under the list's own object. Its fields are filled below
        // through SetSerialized.
        Rank1_Info row = Child<Rank1_Info>(list.gameObject, "Rank1_Info", false);
        SetSerialized(row, "rank_score", Child<UILabel>(row.gameObject, "Label_score"));
        SetSerialized(row, "rank_name", Child<UILabel>(row.gameObject, "Label_name"));
        SetSerialized(row, "rank_line", Child<UISprite>(row.gameObject, "Sprite_line"));
        RankPlayerEquipment eq = Child<RankPlayerEquipment>(row.gameObject, "player");
        SetSerialized(row, "rpEquipment", eq);
        eq.pAni = eq.gameObject.AddComponent<Animation>();
        SetSerialized(eq, "pHead", Child<UISprite>(eq.gameObject, "head"));
        GameObject sword = Child(eq.gameObject, "swordParent");
        SetSerialized(eq, "swordParent", sword.transform);
        SetSerialized(eq, "equip_sword", Child<UISprite>(sword, "sword"));
        // Each name's last character is the sprite count, and the rest is both the child prefix
        // and the field name. "equip_armor3" makes equip_armor0 to equip_armor2 into field
        // equip_armor; "hand_r2" makes hand_r0 and hand_r1; "equip_hat1" makes just equip_hat0.
        // Only a single trailing digit is read.
        foreach (string part in new[] { "equip_hat1", "equip_armor3", "equip_gloves4", "equip_shoes4", "hand_r2" })
        {
            // Subtracting '0' turns the digit character into its value: '3' - '0' = 3.
            UISprite[] sprites = new UISprite[part[part.Length - 1] - '0'];
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i] = Child<UISprite>(eq.gameObject, part.Substring(0, part.Length - 1) + i);
            }
            SetSerialized(eq, part.Substring(0, part.Length - 1), sprites);
        }
    }

    // The city tab (GameManager.CityMng, held open at load and hidden before play): floors 1–12
    // with their states, buttons, build times (a minute a floor) and map build progress, the bottom
    // build progress, the effect, the create/view building lists and the close button; the skill
    // button's home and town positions and the centre UI the tab hides.
    static void BuildCity(GameManager gm, GameObject ui)
    {
        // The town position is 180 units above the home one (−380 against −560).
        // ETC_GAMEOBJECT[23] starts at the home position.
        gm.SkillButtonPos = new[] { new Vector3(-300f, -560f, 0f), new Vector3(-300f, -380f, 0f) };
        gm.ETC_GAMEOBJECT[23].transform.localPosition = gm.SkillButtonPos[0];
        gm.swordCenterUIAllPnt = Child(ui, "swordCenterUIAllPnt").transform;
        // CityTap is created active and left to HiddenAtStart, so its scripts are live during
        // loading.
        GameObject tab = Child(ui, "CityTap");
        tab.AddComponent<HiddenAtStart>();
        CityMng city = GameManager.CityMng = tab.AddComponent<CityMng>();
        // Floor numbers start at 1, the same 1-based numbering as cityFloorIdx and cIdx below.
        city.mNowCityFloor = 1;
        CityButtonMng close = Child<CityButtonMng>(tab, "Button_city_close");
        close.cbt = CityButtonTag.CityTapClose;
        city.bottomCreateProgress = Child<UIProgressBar>(tab, "Progress_bottom");
        city.brilator = Child<Animation>(tab, "brilator");
        // The floor arrays are 0-based while floor numbers are 1-based: cState[0] is city_floor1,
        // with cityFloorIdx 1.
        city.cState = new CityState[12];
        city.mapCreateProgress = new UIProgressBar[12];
        for (int i = 0; i < 12; i++)
        {
            CityState cs = city.cState[i] = Child<CityState>(tab, "city_floor" + (i + 1));
            SetSerialized(cs, "cityFloorIdx", i + 1);
            // def_cbTime grows by 60 per floor: floor 1 gets 60, floor 5 gets 300 and floor 12
            // gets 720.
            cs.def_cbTime = 60 * (i + 1);
            // The floor object itself is also a button, tagged CityIdx with its floor number in
            // cIdx.
            CityButtonMng floor = cs.gameObject.AddComponent<CityButtonMng>();
            floor.cbt = CityButtonTag.CityIdx;
            floor.cIdx = i + 1;
            cs.lab_level = Child<UILabel>(cs.gameObject, "Label_level");
            cs.lab_fpTime = Child<UILabel>(cs.gameObject, "Label_fpTime");
            // The reward, ability and notice objects start inactive. The ability's effbg and label
            // sit inside the inactive ability object.
            cs.fp_reward_obj = Child(cs.gameObject, "fp_reward", false);
            cs.fp_reward_icon = Child<UISprite>(cs.fp_reward_obj, "Sprite_reward");
            cs.g_ability_of = Child(cs.gameObject, "ability_of", false);
            cs.g_ability_of_effbg = Child(cs.g_ability_of, "effbg");
            cs.l_ability_of = Child<UILabel>(cs.g_ability_of, "Label_of");
            cs.CreateNotice = Child(cs.gameObject, "CreateNotice", false);
            city.mapCreateProgress[i] = Child<UIProgressBar>(tab, "Progress_map" + (i + 1));
        }
        // Both lists are built the same way, with buildingListType set to the mode string. They
        // differ only in the row button's tag.
        foreach (string mode in new[] { "create", "view" })
        {
            CityBuildingListInit list = Child<CityBuildingListInit>(tab, "CityBuildingList_" + mode);
            UIDraggablePanel2 panel = Child<UIDraggablePanel2>(list.gameObject, "Panel");
            CityBuildingListInfo row = Child<CityBuildingListInfo>(panel.gameObject, "Row", false);
            SetSerialized(list, "ud_panel2", panel);
            SetSerialized(list, "buildingListType", mode);
            SetSerialized(row, "city_iCon", Child<UISprite>(row.gameObject, "Sprite_icon"));
            foreach (string f in new[] { "city_lvName", "city_info", "price_p", "price_s" })
            {
                SetSerialized(row, f, Child<UILabel>(row.gameObject, f));
            }
            CityButtonMng create = Child<CityButtonMng>(row.gameObject, "Button_create");
            // Only the "create" list's row button gets CityBuildingCreate; the "view" list's gets
            // None.
            create.cbt = mode == "create" ? CityButtonTag.CityBuildingCreate : CityButtonTag.None;
            SetSerialized(row, "cbm", create);
        }
    }

    // The field's objects that start hidden, by name.
    public static System.Collections.Generic.Dictionary<string, GameObject> CombatField;

    // The field: the player and the monster (its HP bar), the damage numbers (shown, on
    // ETC_GAMEOBJECT[25]), the auroras 0–4 with the poison effect, the special auroras 1–4, the
    // shadow clone, the pet's ball and pocket; the making popup (closed) with its list's row.
    static void BuildCombat(GameManager gm, GameObject ui)
    {
        // Each build makes a new dictionary, so a second Game load drops the previous entries.
        CombatField = new System.Collections.Generic.Dictionary<string, GameObject>();
        // off creates an inactive child of ui, records it under its name and returns it. The
        // indexer overwrites on a repeated name rather than throwing.
        System.Func<string, GameObject> off = name => CombatField[name] = Child(ui, name, false);
        gm.animation_Player = Child<Animation>(ui, "player");
        MonsterObjMng mon = gm.now_MonsterObjMng = Child<MonsterObjMng>(ui, "monster");
        mon.spr_monster = mon.gameObject.AddComponent<UISprite>();
        // The monster sits at x = 200 and the pet's parent at x = −200 (set below), 400 units
        // apart. The ball's moveEndPos is the monster's transform.
        mon.transform.localPosition = new Vector3(200f, 0f, 0f);
        gm.now_MonsterObjList = new System.Collections.Generic.List<MonsterObjMng> { mon };
        gm.monster_hp_bar = Child<UIProgressBar>(ui, "Progress_monster_hp");
        // ETC_GAMEOBJECT[25] is switched on here, but the five damage labels under it start
        // inactive.
        gm.ETC_GAMEOBJECT[25].SetActive(true);
        gm.damage_tween_label = new UILabel[5];
        gm.attacoDamageAction = new AttackDamageAction[5];
        for (int i = 0; i < 5; i++)
        {
            gm.damage_tween_label[i] = Child<UILabel>(gm.ETC_GAMEOBJECT[25], "Label_damage" + i, false);
            // For each i, damage_tween_label[i] and attacoDamageAction[i] sit on the same object.
            gm.attacoDamageAction[i] = gm.damage_tween_label[i].gameObject.AddComponent<AttackDamageAction>();
        }
        gm.making_InDt = Child<MakingInData>(ui, "making_InDt");
        // oora_OnEffect holds a single inactive object.
        gm.making_InDt.oora_OnEffect = new[] { Child(ui, "oora_OnEffect0", false) };
        for (int i = 0; i < 5; i++)
        {
            // Poison auroras 0–4 each get a sprite and a tween, and AurasNum holds the aurora's
            // index.
            OoraPropertyApply o = off("oora_posion" + i).AddComponent<OoraPropertyApply>();
            o.AuraSpr = o.gameObject.AddComponent<UISprite>();
            TweenPosition tp = o.gameObject.AddComponent<TweenPosition>();
            // The tween is disabled, so it does not run until something enables it.
            tp.enabled = false;
            SetSerialized(o, "this_trn", o.transform, "AurasNum", i, "tp_oora_posion", tp);
        }
        // Special auroras start at 1, so SpecialAuroraIdx runs from 1 to 4 and there is no
        // oora_special0.
        for (int i = 1; i < 5; i++)
        {
            OoraSpecialActive sp = off("oora_special" + i).AddComponent<OoraSpecialActive>();
            SetSerialized(sp, "uPanel", sp.gameObject.AddComponent<UIPanel>(), "SpecialAuroraIdx", i);
        }
        SpAurora4Active clone = off("sp_aurora4").AddComponent<SpAurora4Active>();
        SetSerialized(clone, "animation_Player", clone.gameObject.AddComponent<Animation>());
        // Indexing an Animation by clip name reads that clip's state. The chained assignment sets
        // P_idle to Loop and P_run to the same value, on both the player's Animation and the
        // clone's.
        foreach (Animation a in new[] { gm.animation_Player, clone.GetComponent<Animation>() })
        {
            a["P_run"].wrapMode = a["P_idle"].wrapMode = WrapMode.Loop;
        }
        // The ball is a child of a new "pet" object, and the parent moved below is that pet.
        PocketBallThrow ball = Child<PocketBallThrow>(Child(ui, "pet"), "pocket_ball");
        ball.moveEndPos = mon.transform;
        SetSerialized(ball, "uSpr", ball.gameObject.AddComponent<UISprite>(), "thisTr", ball.transform);
        ball.transform.parent.localPosition = new Vector3(-200f, 0f, 0f);
        InPocket pocket = off("pocket_monster").AddComponent<InPocket>();
        pocket.type = "userData8";
        pocket.sprite_mon = pocket.gameObject.AddComponent<UISprite>();

        // The making popup starts inactive. Its list and close button are built inside it.
        GameManager.making_popup = Child<MakingPopup>(ui, "popup_making", false);
        MakingInit init = GameManager.making_popup.m_init = Child<MakingInit>(GameManager.making_popup.gameObject, "making_list");
        TagButton(GameManager.making_popup.gameObject, "Button_making_close", ButtonTag.TapClose);
        UIDraggablePanel2 panel = Child<UIDraggablePanel2>(init.gameObject, "Panel");
        SetSerialized(init, "uiDrag_panel2", panel);
        // The row is built inactive under the list's panel, with its three parts set in one call.
        Pref_MaterialInfo row = Child<Pref_MaterialInfo>(panel.gameObject, "Row", false);
        SetSerialized(row, "spr_icon", Child<UISprite>(row.gameObject, "Sprite_icon"), "lab_name", Child<UILabel>(row.gameObject, "Label_name"),
            "lab_info", Child<UILabel>(row.gameObject, "Label_info"));
    }

    // The options tab (closed) with its labels and switches; the cafe and language buttons sit apart.
    public static OptionTap OptionTab;

    static void BuildOptions(GameManager gm, GameObject ui)
    {
        GameObject tab = Child(ui, "OptionTap", false);
        // The same OptionTap is stored in both Scenes.OptionTab and gm.optionTap.
        OptionTap opt = OptionTab = gm.optionTap = tab.AddComponent<OptionTap>();
        SetSerialized(opt, "label_BurnIn", Child<UILabel>(tab, "Label_BurnIn"));
        SetSerialized(opt, "label_DamageText", Child<UILabel>(tab, "Label_DamageText"));
        SetSerialized(opt, "spr_DamageOnOff", Child<UISprite>(tab, "Sprite_DamageOnOff"));
        SetSerialized(opt, "spr_DamageOnOff_txt1", Child<UILabel>(tab, "Label_DamageOnOff"));
        SetSerialized(opt, "Label_Fiver_OnOff", Child<UILabel>(tab, "Label_Fiver_OnOff"));
        SetSerialized(opt, "Sprite_Fiver_OnOff", Child<UISprite>(tab, "Sprite_Fiver_OnOff"));
        SetSerialized(opt, "spr_ShareBg", Child<UISprite>(tab, "Sprite_ShareBg"));
        // chuchun receives the button's GameObject itself, not a component.
        SetSerialized(opt, "chuchun", Child(tab, "Button_chuchun"));
        GameObject cafe = Child(tab, "Button_cafe");
        // cafe is moved to x = −120 within the tab.
        cafe.transform.localPosition = new Vector3(-120f, 0f, 0f);
        SetSerialized(opt, "cafe", cafe);
        // language receives the tagged button's GameObject, so that one object carries both the
        // field reference and its ButtonTag.
        SetSerialized(opt, "language", TagButton(tab, "Button_language", ButtonTag.OptionLanguage).gameObject);
        TagButton(tab, "Button_option_close", ButtonTag.OptionTapClose);
        TagButton(tab, "Button_fever", ButtonTag.FiverOnOff);
        TagButton(tab, "Button_gpgs_rank", ButtonTag.GPGSRank);
        TagButton(tab, "Button_gpgs_ach", ButtonTag.GPGPAch);
        TagButton(tab, "Button_logout", ButtonTag.LogOut);
        TagButton(tab, "Button_burn_in", ButtonTag.BurnIn);
        TagButton(tab, "Button_damage_text", ButtonTag.OptionDamageText);
        TagButton(tab, "Button_story_choice", ButtonTag.StotyChoiceView);
        // Share toggles through a direct call to opt.button_ShareOnOffChange, not through a
        // ButtonTag.
        ClickTo(tab, "Button_share", opt, "button_ShareOnOffChange");

        // The language popup (closed): the languages' backdrops and buttons.
        popup_language lang = Child<popup_language>(ui, "popup_language", false);
        gm.popup_language = lang.gameObject;
        // For each code, bg_<code> is both a field and a child, and Button_<code> calls
        // button_<code> on the popup script; for example, Button_en calls button_en.
        foreach (string code in new[] { "kr", "en", "cn" })
        {
            SetSerialized(lang, "bg_" + code, Child<UISprite>(lang.gameObject, "bg_" + code));
            ClickTo(lang.gameObject, "Button_" + code, lang, "button_" + code);
        }
        TagButton(lang.gameObject, "Button_language_close", ButtonTag.TapClose);
    }

    // Sets a script's serialized fields, as the scene holds them: name, value, name, value…
    static void SetSerialized(object c, params object[] fields)
    {
        // Reads the array in name/value pairs: fields[0] is a name, fields[1] its value, and so
        // on. A name that is not found makes GetField return null and the call throw. An odd count
        // runs fields[i + 1] past the end, and a value of the wrong type makes SetValue throw.
        // Ints passed here arrive boxed.
        for (int i = 0; i < fields.Length; i += 2)
        {
            // The lookup covers public and non-public instance fields on c's runtime type. A
            // private field declared only on a base class is not found this way.
            c.GetType().GetField((string)fields[i], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
        }
    }

    // The ads managers on GPGSMng's object (kept with it): Unity Ads/AppLovin (uADMng), AppLovin's
    // loader and listener (the SDK messages this object by name), AdMob and Tnk.
    static void BuildAds(GameObject mng, GPGSMng g)
    {
        // Only uADMng, gAdMob and tnkFactory are stored on GPGSMng. AdManager and the listener are
        // added without being kept.
        g.uADMng = mng.AddComponent<UnityAdsManager>();
        mng.AddComponent<AdManager>();
        mng.AddComponent<AppLovinAdEventListener>();
        g.gAdMob = mng.AddComponent<GoogleAdMobManager>();
        g.tnkFactory = mng.AddComponent<TnkFactoryMng>();
    }

    // The shop (GameManager.aInit_cash, held open at load and hidden before play): four tabs with
    // their tagged buttons and the close button; tab 0 lists the packages
    // (ObjList, row 0 its title), tab 1 the free station's video row, offerwalls and share, tab 3
    // single products with their payment and the angel finger. The billing: InAppMng with its listener object, InappPaySender2 on
    // ETC_GAMEOBJECT[13]. The jewelry tab and the jewel kinds' effect colours.
    static void BuildShop(GameManager gm, GameObject ui)
    {
        // The shop is created active and switched off by HiddenAtStart in its first Start.
        GameObject shop = Child(ui, "popup_shop");
        shop.AddComponent<HiddenAtStart>();
        ADSInit a = GameManager.aInit_cash = shop.AddComponent<ADSInit>();
        TagButton(shop, "Button_shop_close", ButtonTag.TapClose);
        a.ads_tap = new GameObject[4];
        a.bottomBtn = new UISprite[4];
        for (int i = 0; i < 4; i++)
        {
            a.ads_tap[i] = Child(shop, "ads_tap" + i);
            a.bottomBtn[i] = Child<UISprite>(shop, "bottomBtn" + i);
        }
        // Eight rows: index 0 is the title, 1–4 are packages and 5–7 are single products. Each
        // row's object name doubles as its productName.
        string[] rows = { "Label_title", "com.mobs.sword_startpackage", "com.mobs.sword_startpackage2", "com.mobs.beginnerset1", "com.mobs.sword_weekblessing",
            "com.mobs.sword_diamond110", "com.mobs.sword_magicfinger1", "com.mobs.sword_mechanicfinger_1" };
        GameObject[] list = new GameObject[5];
        for (int i = 0; i < rows.Length; i++)
        {
            // Rows 0–4 go under tab 0 and rows 5–7 under tab 3; for example, i = 6 lands in tab 3.
            ButtonInAppBuy b = Child<ButtonInAppBuy>(a.ads_tap[i < 5 ? 0 : 3], rows[i]);
            b.productName = rows[i];
            // Index 6 gets G_Cash_Dia, index 7 gets G_Cash_Potion, and every other row, the title
            // included, gets Cash.
            b.purcTypeTag = i == 6 ? PurchaseTypeTag.G_Cash_Dia : i == 7 ? PurchaseTypeTag.G_Cash_Potion : PurchaseTypeTag.Cash;
            // Only tab 0's five rows, title first, go into list, which becomes ADSInit's ObjList.
            if (i < 5)
            {
                list[i] = b.gameObject;
            }
        }
        // The tags line up with the four bottom buttons by index.
        ButtonTag[] tabTags = { ButtonTag.InAppTapDesign, ButtonTag.InAppTapVideo, ButtonTag.InAppTapExpendables, ButtonTag.InAppTapCash };
        for (int i = 0; i < 4; i++)
        {
            a.bottomBtn[i].gameObject.AddComponent<ButtonMng>().bt = tabTags[i];
        }
        ADSInfo video = Child<ADSInfo>(a.ads_tap[1], "ads_video");
        SetSerialized(video, "btn_video", TagButton(video.gameObject, "Button_video", ButtonTag.ADS).gameObject);
        TagButton(a.ads_tap[1], "Button_potion_stations", ButtonTag.Potion_Stations);
        TagButton(a.ads_tap[1], "Button_ston_stations", ButtonTag.Ston_Stations);
        TagButton(a.ads_tap[1], "Button_today_share", ButtonTag.ToDayRewardShare);
        TagButton(a.ads_tap[3], "Button_angelfinger", ButtonTag.BuyAngelFinger);
        // aInfo holds just the video row.
        a.aInfo = new ADSInfo[] { video };
        SetSerialized(a, "main_init", 1, "ObjList", list);

        // InappPaySender2 goes on an ETC_GAMEOBJECT slot, which stays inactive as built.
        gm.ETC_GAMEOBJECT[13].AddComponent<InappPaySender2>();
        GameObject iap = new GameObject("InAppMng");
        // InAppMng is a new root, outside UI Root. Its listener child starts inactive and is
        // handed over as a GameObject, not a component.
        iap.AddComponent<Prime31.InAppMng>().GoogleIABEventListenerObject = Child<Prime31.GoogleIABEventListener>(iap, "GoogleIABEventListener", false).gameObject;

        gm.jryInit = Child<JewelryInit>(ui, "jewelry_tap");
        gm.jryInit.Eff_InvenExpend = Child(gm.jryInit.gameObject, "Eff_InvenExpend", false);
        SetSerialized(gm.jryInit, "lab_inven_size", Child<UILabel>(gm.jryInit.gameObject, "Label_inven_size"));
        // Five colours, one per jewel kind in the array's order.
        gm.main_eff_jry_color = new Color[] { Color.red, Color.green, new Color(0f, 0f, 1f), new Color(1f, 1f, 0f), Color.white };
    }

    // The rebirth popup (closed, GameManager.popup_juvenescence) with its close button: the rating
    // info, the 11 rating rows (their template row first) and the three rebirth shop items, each
    // with icon, rating and count labels, buy button and backdrop.
    static void BuildRebirth(GameManager gm, GameObject ui)
    {
        // The popup is created inactive and stored on gm. JuvenescenceInfo takes the popup's own
        // transform as obj_main.
        GameObject juven = gm.popup_juvenescence = Child(ui, "popup_juvenescence", false);
        TagButton(juven, "Button_juven_close", ButtonTag.TapClose);
        GameObject reward = Child(juven, "obj_reward");
        SetSerialized(juven.AddComponent<JuvenescenceInfo>(), "obj_main", juven.transform, "obj_reward", reward,
            "label", new UILabel[] { Child<UILabel>(reward, "Label_rating"), Child<UILabel>(reward, "Label_next"), Child<UILabel>(reward, "Label_count") });
        UIDraggablePanel2 panel = Child<UIDraggablePanel2>(juven, "rating_list");
        // BuyRow fills this row's five parts. The row object stays active under the list.
        BuyRow(Child<RebirthRatingPSBuyInfo>(panel.gameObject, "rating_row"));
        SetSerialized(juven.AddComponent<RebirthRatingBuyInit>(), "uiDrag_panel2", panel, "cType", 0);
        for (int t = 0; t < 3; t++)
        {
            // BuyRow returns its argument, so the same chain sets type 0, 1 and 2 on the three
            // rows.
            SetSerialized(BuyRow(Child<PSDBuyDiamondCousume>(juven, "psd_buy" + t)), "type", t);
        }
    }

    static Component BuyRow(Component row)
    {
        // Both row types must declare the same five field names, since BuyRow sets them by name
        // through SetSerialized.
        GameObject go = row.gameObject;
        SetSerialized(row, "uisprite_iCon", Child<UISprite>(go, "Sprite_icon"), "uilabel_rating", Child<UILabel>(go, "Label_rating"),
            "uilabel_count", Child<UILabel>(go, "Label_count"), "btn_buy", Child<ButtonMng>(go, "Button_buy"), "uisprite_diaBg", Child<UISprite>(go, "Sprite_diaBg"));
        return row;
    }

    // The equipment popup (GameManager.equipTapObject, closed): the five tab buttons ("Button_tab0"…)
    // over the panels (the family's apart); the equipment panel's parts, pet size and damage plus;
    // the skills panel's skills and its two evolution popups (closed, each with its close button);
    // the everlasting panel's nine stats and dungeon sword button. The jewelry tab, the player's worn parts and the attack item.
    static void BuildEquipment(GameManager gm, GameObject ui)
    {
        // The popup is inactive and static on GameManager. Its close button sits inside it.
        GameObject tap = GameManager.equipTapObject = Child(ui, "EquipTap", false);
        TagButton(tap, "Button_equip_close", ButtonTag.TapClose);
        // Needs gm.jryInit, which BuildShop fills and which BuildGame calls earlier.
        GameManager.JryTap = gm.jryInit.gameObject;
        // Panel, Button and Labels are local helpers. Panel makes an inactive UIPanel child of tap
        // named EquipTap_<name>. Button makes a tagged EquipmentInfoButton with its own UISprite.
        // Labels makes n labels named name0 to name(n−1).
        UIPanel Panel(string name) { return Child<UIPanel>(tap, "EquipTap_" + name, false); }
        EquipmentInfoButton Button(GameObject parent, string name, EquipButtonTag tag, int etc = 0)
        {
            EquipmentInfoButton b = Child<EquipmentInfoButton>(parent, name);
            b.equipB = tag;
            // etc defaults to 0 when a caller leaves it out.
            b.etcNumber = etc;
            b.BtnSpr = b.gameObject.AddComponent<UISprite>();
            return b;
        }
        UILabel[] Labels(GameObject parent, string name, int n)
        {
            UILabel[] l = new UILabel[n];
            for (int i = 0; i < n; i++) { l[i] = Child<UILabel>(parent, name + i); }
            return l;
        }

        // Four panels come from here. The family panel is the UIPanel that BuildFamily adds.
        GameManager.uipanel_equipTap_equip = Panel("equip");
        GameManager.uipanel_equipTap_skill = Panel("skill");
        GameManager.uipanel_equipTap_everlasting = Panel("everlasting");
        GameManager.uipanel_equipTap_relic = Panel("relic");
        GameObject eq = GameManager.uipanel_equipTap_equip.gameObject;
        EquipTapEquipInit e = GameManager.equipInit_equip = eq.AddComponent<EquipTapEquipInit>();
        EquipButtonTag[] tabs = { EquipButtonTag.InvenroryEquip, EquipButtonTag.InvenroryItem, EquipButtonTag.InvenroryFamily, EquipButtonTag.InventoryEverlasting, EquipButtonTag.InventoryRelic };
        e.bottomBtn = new UISprite[5];
        // The five tab buttons sit directly under tap, not in any panel. e.bottomBtn keeps each
        // button's sprite, not the button.
        for (int i = 0; i < 5; i++) { e.bottomBtn[i] = Button(tap, "Button_tab" + i, tabs[i]).BtnSpr; }
        e.lab_level = Labels(eq, "Label_level", 6);
        e.lab_price = Labels(eq, "Label_price", 6);
        e.bt_up = new EquipmentInfoButton[4];
        // All four part buttons carry EquipLevelUp with etcNumber 0.
        for (int i = 0; i < 4; i++) { e.bt_up[i] = Button(eq, "Button_part" + i, EquipButtonTag.EquipLevelUp); }
        Button(eq, "Button_petSize", EquipButtonTag.PetSizeUp);
        Button(eq, "Button_plusDamage", EquipButtonTag.PlusDamageUp);

        GameObject sk = GameManager.uipanel_equipTap_skill.gameObject;
        EquipTapSkillInit s = GameManager.equipInit_skill = sk.AddComponent<EquipTapSkillInit>();
        s.lab_level = Labels(sk, "Label_skill", 4);
        s.bt_lvup = new EquipmentInfoButton[4];
        s.SkillEvo_POPUP = new GameObject[2];
        s.evo_kangTa = new SkillEvoKangTa[2];
        s.evo_grigi = new SkillEvoGrigi[2];
        // Skill buttons get etcNumber 1–4, one more than their index.
        for (int i = 0; i < 4; i++) { s.bt_lvup[i] = Button(sk, "Button_skill" + i, EquipButtonTag.InvenroryItemLvUp, i + 1); }
        for (int p = 0; p < 2; p++)
        {
            Button(sk, "Button_evo" + p, EquipButtonTag.SkillEvolutionUp, p);
            // The evolution popups hang under ui, not under the equipment popup.
            GameObject pop = s.SkillEvo_POPUP[p] = Child(ui, "popup_skill_evo" + p, false);
            TagButton(pop, "Button_evo_close", ButtonTag.TapClose);
            for (int i = 0; i < 2; i++)
            {
                // idx = 8 + 2p + i numbers the four rows: popup 0 holds 8 and 9, popup 1 holds 10
                // and 11. The row's name, its button's etcNumber and the script's idx all share
                // this number.
                int idx = 8 + 2 * p + i;
                GameObject row = Child(pop, "evo" + idx);
                // Both popups' buttons carry SkillKangTaEvoLevelUp. The popup index decides only
                // which script goes on the row.
                EquipmentInfoButton b = Button(row, "Button_evo_up", EquipButtonTag.SkillKangTaEvoLevelUp, idx);
                UILabel l = Child<UILabel>(row, "Label_level");
                // Popup 0's rows get SkillEvoKangTa and popup 1's get SkillEvoGrigi, each stored
                // at i in its own two-slot array.
                if (p == 0)
                {
                    SkillEvoKangTa k = s.evo_kangTa[i] = row.AddComponent<SkillEvoKangTa>();
                    k.idx = idx; k.lab_level = l; k.bt_up = b;
                }
                else
                {
                    SkillEvoGrigi g = s.evo_grigi[i] = row.AddComponent<SkillEvoGrigi>();
                    g.idx = idx; g.lab_level = l; g.bt_up = b;
                }
            }
        }

        GameObject ev = GameManager.uipanel_equipTap_everlasting.gameObject;
        EquipTapEverlastingInit el = GameManager.equipInit_everl = ev.AddComponent<EquipTapEverlastingInit>();
        el.lab_level = Labels(ev, "Label_stat", 9);
        el.lab_price = Labels(ev, "Label_stat_price", 9);
        el.lab_count = Child<UILabel>(ev, "Label_deco");
        el.bt_up = new EquipmentInfoButton[9];
        // Stat buttons carry etcNumber 0–8, matching their label index.
        for (int i = 0; i < 9; i++) { el.bt_up[i] = Button(ev, "Button_stat" + i, EquipButtonTag.InventoryEverlastingUp, i); }
        Button(ev, "Button_dgSword", EquipButtonTag.InventoryEverlastingDgSword);

        // This "player" is a separate object from BuildCombat's Animation one, and it holds four
        // part sprites.
        PlayerEquipment pe = gm.pEquipment = Child<PlayerEquipment>(ui, "player");
        pe.parts = new UISprite[4];
        for (int i = 0; i < 4; i++) { pe.parts[i] = Child<UISprite>(pe.gameObject, "Sprite_part" + i); }
        ItemAttackPowerUp item = Child<ItemAttackPowerUp>(ui, "ItemAttackPowerUp");
        SetSerialized(item, "spr_AttackPowerUp", item.gameObject.AddComponent<UISprite>());
    }

    // The family tab (held open at load and hidden before play, until the equipment popup opens it):
    // EquipmentTap_aFamilyInit with its list (row template with its detail button), sort, raffle,
    // ticket and level-up buttons with their tags, the raffle block and free pick; the field-family
    // manager.
    static void BuildFamily(GameManager gm, GameObject ui)
    {
        // Created active with HiddenAtStart, like CityTap and the shop.
        GameObject tab = Child(ui, "EquipTap_family");
        tab.AddComponent<HiddenAtStart>();
        EquipmentTap_aFamilyInit init = tab.AddComponent<EquipmentTap_aFamilyInit>();
        GameManager.equipInit_family = init;
        GameManager.uipanel_equipTap_family = tab.AddComponent<UIPanel>();
        // aFamilyCharacterMng is made with new, not added as a component.
        GameManager.aFmy_chrt_mng = new aFamilyCharacterMng();
        // Set looks only at non-public instance fields. Unlike SetSerialized, it cannot reach a
        // public field: GetField returns null there and the call throws.
        void Set(object o, string field, object value)
        {
            o.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(o, value);
        }

        UIDraggablePanel2 list = Child<UIDraggablePanel2>(tab, "ScrollView");
        // This list row is created active, unlike the inactive rows of the other lists.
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
        // The detail button is a ButtonMng, while the level-up button is an EquipmentInfoButton
        // tagged InventoryFamilyLvUp.
        info.b_detail = TagButton(info.obj_have, "Button_detail", ButtonTag.FamilyDetail);
        Set(init, "ud_panel2", list);
        Set(init, "before_sort", "high_rating");
        // Each name is both the child's name and the field it fills.
        foreach (string name in new[] { "NoFamily", "ListSortButtonRoot", "ps_raffle", "dia_raffle" })
        {
            Set(init, name, Child(tab, name));
        }
        // The ticket fields receive GameObjects, while the buttons below are stored as their
        // ButtonMng.
        Set(init, "b_ticket", TagButton(tab, "b_ticket", ButtonTag.FamilyRaffle_Ticket_b).gameObject);
        Set(init, "p_ticket", TagButton(tab, "p_ticket", ButtonTag.FamilyRaffle_Ticket_p).gameObject);
        foreach (string name in new[] { "b_l_sort_rating", "b_l_sort_wear", "family_allDmg", "b_ticket_cnt", "p_ticket_cnt", "rfl_presBarCnt", "l_raffle_p", "l_raffle_s",
            "l_raffle_x1dia", "l_raffle_d", "l_no_fmy_raffle_p", "l_no_fmy_raffle_s", "l_no_fmy_raffle_x1dia", "l_no_fmy_raffle_d", "allup_txt", "Deployed_all_txt" })
        {
            Set(init, name, Child<UILabel>(tab, name));
        }
        string[] buttons = { "b_sort_rating", "b_sort_wear", "b_raffle_ps", "b_raffle_d", "allup_bm", "Deployed_all_bm" };
        ButtonTag[] tags = { ButtonTag.FamilySortRating_Init, ButtonTag.FamilySortWear_Init, ButtonTag.FamilyRaffle1, ButtonTag.FamilyRaffle2,
            ButtonTag.FamilyAllUp, ButtonTag.FamilyDeployedAllUp };
        // buttons and tags are matched by index, so both arrays must keep the same length and
        // order; for example, b_raffle_d gets FamilyRaffle2.
        for (int i = 0; i < buttons.Length; i++)
        {
            Set(init, buttons[i], TagButton(tab, buttons[i], tags[i]));
        }
        Set(init, "allup_bg", Child<UISprite>(tab, "allup_bg"));
        Set(init, "Deployed_all_bg", Child<UISprite>(tab, "Deployed_all_bg"));
        Set(init, "rfl_presBar", Child<UIProgressBar>(tab, "rfl_presBar"));
        Set(init, "l_raffle_icon", new[] { Child<UISprite>(tab, "l_raffle_icon0"), Child<UISprite>(tab, "l_raffle_icon1") });

        // FreeFamilyPick sits inside the tab, so HiddenAtStart hides it along with the tab.
        FreeFamilyPick pick = Child<FreeFamilyPick>(tab, "FreeFamilyPick");
        Set(pick, "free_f_pickTime", Child<UILabel>(pick.gameObject, "Label_pickTime"));
        Set(pick, "FreeButton", TagButton(pick.gameObject, "Button_free", ButtonTag.FamilyRaffle_Free).gameObject);
        Set(pick, "onEff", Child(pick.gameObject, "onEff"));
        Set(pick, "refBtnTxt", Child<UILabel>(pick.gameObject, "Label_button"));
    }
}
