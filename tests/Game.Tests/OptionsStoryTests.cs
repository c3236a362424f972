using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The options tab, the language popup and the story comics in the Game scene.
public class OptionsStoryTests
{
    // A closed popup's parts, its serialized fields set as the prefab would set them.
    static T Add<T>(GameObject parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    static T Set<T>(Component c, string field, T value)
    {
        c.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(c, value);
        return value;
    }

    static T[] Parts<T>(Component c, params string[] fields) where T : Component
    {
        return fields.Select(f => Set(c, f, Add<T>(c.gameObject, f))).ToArray();
    }

    static T[] Of<T>(Component c) { return c.gameObject.GetComponentsInChildren<T>(); }

    static Transform Named(Component c, string name) { return Of<Transform>(c).FirstOrDefault(t => t.name == name); }

    static string Etc(int i) { return GameDatabase.EtcStringLoad("etc_string", i); }

    static GameManager Start(string player)
    {
        CsvData.GetInstance().SetLanguage("EN");
        Assert.True(TestGame.Start(player));
        return GameManager.gm;
    }

    [Fact]
    public void OptionsTabDrawsAndFlipsItsSwitches()
    {
        TestWorld.New();
        using GameServer.Server server = TestGame.Server();
        GameManager gm = Start("o1");
        OptionTap tab = Scenes.OptionTab;
        CsvData.GetInstance().SetEdata(new CsvData.ed());
        gm.ETC_GAMEOBJECT[20].SetActive(true);
        EncryptedPlayerPrefs.SetInt("DamateTxt_Auto_On_Off", 2);
        gm.POPUP_TapList_OPEN(tab.gameObject);
        EngineLoop.Step(0.1f);
        UILabel[] lb = Of<UILabel>(tab);
        UISprite[] sp = Of<UISprite>(tab);
        Assert.Equal(new[] { Etc(107) + "ON", Etc(199) + "OFF", "Fever Time ON" }, new[] { lb[0].text, lb[1].text, lb[3].text });
        Assert.Equal(new[] { "main-copy_61", "main3_07", "main3_07" }, sp.Select(s => s.spriteName));
        Assert.Null(Named(tab, "Button_cafe"));
        Assert.Equal(-120f, Named(tab, "Button_language").localPosition.x);

        tab.FiverOnOffMode(true);
        Assert.Equal("Fever Time OFF", lb[3].text);
        Assert.Equal("main-copy_61", sp[1].spriteName);

        gm.ETC_GAMEOBJECT[24].SetActive(true);
        tab.button_ShareOnOffChange();
        Assert.Equal("main-copy_61", sp[2].spriteName);
        Assert.False(gm.ETC_GAMEOBJECT[24].activeSelf);
        string file = GameDatabase.pathForDocumentsFile(NetworkManager.Instance.UserId() + "edata.json");
        Assert.Contains("\"mainShareOnOff\":1", GameDatabase.DecodeString(System.IO.File.ReadAllText(file)));
        tab.button_ShareOnOffChange();
        Assert.True(gm.ETC_GAMEOBJECT[24].activeSelf);
        Assert.Equal("main3_07", sp[2].spriteName);

        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
        OptionTap kr = Object.Instantiate(tab);
        EngineLoop.Step(0.1f);
        CultureInfo.CurrentCulture = culture;
        Assert.NotNull(Named(kr, "Button_cafe"));
    }

    [Fact]
    public void AnotherLanguageRestartsTheGameInIt()
    {
        TestWorld.New();
        using GameServer.Server server = TestGame.Server();
        GameManager old = Start("o2");
        GPGSMng clock = Singleton<GPGSMng>.GetInstance;
        MailBoxList.getInstance().GetMailBoxList().Add("mail");
        GameObject p = new GameObject("popup_language");
        p.SetActive(false);
        popup_language lang = p.AddComponent<popup_language>();
        UISprite[] bg = Parts<UISprite>(lang, "bg_kr", "bg_en", "bg_cn");
        old.POPUP_OPEN(p);
        Assert.Equal(new[] { Color.black, Color.white }, new[] { bg[0].color, bg[1].color });

        lang.button_en();
        EngineLoop.Step(0.1f);
        Assert.False(old.ETC_GAMEOBJECT[2].activeSelf);

        lang.button_kr();
        Assert.Equal(new[] { Color.white, Color.black }, new[] { bg[0].color, bg[1].color });
        Assert.True(old.ETC_GAMEOBJECT[2].activeSelf);
        Assert.True(clock == null);
        Assert.True(TestGame.RunUntil(() => GameManager.gm != old && GameManager.gm.gameObject != null));
        Assert.Empty(MailBoxList.getInstance().GetMailBoxList());
        GameManager.gm.POPUP_TapList_OPEN(Scenes.OptionTab.gameObject);
        Assert.Equal("피버 타임 ON", Of<UILabel>(Scenes.OptionTab)[3].text);
    }

    [Fact]
    public void StoryComicPagesJumpsAndReplays()
    {
        TestWorld.New();
        using GameServer.Server server = TestGame.Server();
        GameManager gm = Start("o3");
        GameObject p = new GameObject("popup_storyToon");
        p.SetActive(false);
        StoryToonMng toon = p.AddComponent<StoryToonMng>();
        SpriteRenderer shown = Parts<SpriteRenderer>(toon, "spriteRenderer")[0];
        Sprite[] list = Set(toon, "storyList", Enumerable.Range(0, 9).Select(i => new Sprite()).ToArray());
        Sprite first = Set(toon, "story_1_1_language_en", new Sprite());
        UILabel[] l = Parts<UILabel>(toon, "meterNextStoryText", "nowStoryText", "NextCloseButtonText", "text1");
        NetworkManager.Instance.mi_meter = 2000;
        void Open(int map, int monster, bool jump)
        {
            GameDatabase.GetInstance().DictionarySetData("userData1", 1, map.ToString());
            GameDatabase.GetInstance().DictionarySetData("userData1", 2, monster.ToString());
            toon.playOpenMeterJump = jump;
            gm.POPUP_OPEN(p);
            toon.StoryChapterStart();
        }

        Open(4, 20, false);
        Assert.Equal(Etc(449), l[3].text);
        Assert.Same(list[3], shown.sprite);
        Assert.Equal(new[] { "", "Monsters gather on the road ahead.", "NEXT>" }, l.Take(3).Select(x => x.text));
        toon.B_Next();
        Assert.Same(list[4], shown.sprite);
        Assert.Equal(new[] { "The next story opens at 200m.", "CLOSE" }, new[] { l[0].text, l[2].text });
        toon.B_Back();
        Assert.Same(list[3], shown.sprite);
        toon.B_Skip();
        Assert.False(p.activeSelf);

        Open(7, 10, false);
        Assert.False(p.activeSelf);
        Open(7, 10, true);
        Assert.Same(list[3], shown.sprite);
        Open(0, 1, false);
        Assert.Same(first, shown.sprite);

        toon.OptionOpen = true;
        toon.OpeionOpenMeter = 400;
        toon.StoryChapterStart();
        Assert.Same(list[6], shown.sprite);
        toon.B_Next();
        toon.B_Next();
        Assert.Same(list[8], shown.sprite);
        Assert.Equal(new[] { Etc(447), "CLOSE" }, new[] { l[0].text, l[2].text });
        toon.B_Next();
        Assert.False(p.activeSelf);
    }

    [Fact]
    public void StoryChoiceShowsOpenedAndLockedSlots()
    {
        TestWorld.New();
        CsvData.GetInstance().SetLanguage("EN");
        EncryptedPlayerPrefs.SetInt("meterstory100", 1);
        GameObject p = new GameObject("popup_storyChoice");
        p.SetActive(false);
        StoryChoiceView view = p.AddComponent<StoryChoiceView>();
        T[] Slots<T>(string f) where T : Component { return Set(view, f, Enumerable.Range(0, 6).Select(i => Add<T>(p, f)).ToArray()); }
        UISprite[] bg = Slots<UISprite>("boxBg"), img = Slots<UISprite>("stoty_img");
        UILabel[] names = Slots<UILabel>("story_name");
        GameObject[] locks = Set(view, "lockObj", bg.Select(x => Add<UISprite>(p, "lock").gameObject).ToArray());
        p.SetActive(true);
        Assert.Equal(new[] { Color.black, Color.white }, new[] { bg[0].color, bg[1].color });
        Assert.Equal(new[] { 0f, 1f }, new[] { img[0].alpha, img[1].alpha });
        Assert.Equal(new[] { true, false }, new[] { locks[0].activeSelf, locks[1].activeSelf });
        Assert.Equal(new[] { "", "Story 2" }, new[] { names[0].text, names[1].text });
    }
}
