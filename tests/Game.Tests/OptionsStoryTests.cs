/*
 * Taps through the options tab, the language popup, the story comics and the story choice popup in
 * the Game scene. Start sets the language to EN before starting, so expected labels match the
 * English texts. Get reads private instance fields by reflection, and GetField returns null for a
 * wrong name, so GetValue then throws. Of and Named search only active children, because
 * GetComponentsInChildren without an argument skips inactive ones.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The options tab, the language popup and the story comics in the Game scene, as the player taps them.
public class OptionsStoryTests
{
    static T Get<T>(Component c, string field)
    {
        return (T)c.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c);
    }

    static T[] Of<T>(Component c) { return c.gameObject.GetComponentsInChildren<T>(); }

    /// <summary>
    /// Named returns null when no active child has the name, which is how a hidden button is
    /// checked.
    /// </summary>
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
        OptionTap tab = gm.optionTap;
        // A default ed record resets the share switch before the tab is drawn.
        CsvData.GetInstance().SetEdata(new CsvData.ed());
        gm.ETC_GAMEOBJECT[20].SetActive(true);
        // With the damage text pref at 2, that switch first reads OFF. Two taps then go to AUTO
        // and then to ON.
        EncryptedPlayerPrefs.SetInt("DamateTxt_Auto_On_Off", 2);
        TestGame.Tap("Button_main_option");
        EngineLoop.Step(0.1f);
        UILabel[] lb = Of<UILabel>(tab);
        UISprite[] sp = Of<UISprite>(tab);
        // lb[0] is burn-in, lb[1] is damage text and lb[3] is fever. sp[0] to sp[2] are the switch
        // sprites for damage text, fever and share.
        Assert.Equal(new[] { Etc(107) + "ON", Etc(199) + "OFF", "Fever Time ON" }, new[] { lb[0].text, lb[1].text, lb[3].text });
        Assert.Equal(new[] { "main-copy_61", "main3_07", "main3_07" }, sp.Select(s => s.spriteName));
        // Under EN the cafe button is not active, and the language button sits at x = -120.
        Assert.Null(Named(tab, "Button_cafe"));
        Assert.Equal(-120f, Named(tab, "Button_language").localPosition.x);

        TestGame.Tap("Button_burn_in");
        // The burn-in switch hides ETC_GAMEOBJECT[20] as it turns OFF.
        Assert.False(gm.ETC_GAMEOBJECT[20].activeSelf);
        Assert.Equal(Etc(107) + "OFF", lb[0].text);
        TestGame.Tap("Button_damage_text");
        Assert.Equal(Etc(199) + "AUTO\n\n", lb[1].text);
        TestGame.Tap("Button_damage_text");
        Assert.Equal(new[] { Etc(199) + "ON", "main3_07" }, new[] { lb[1].text, sp[0].spriteName });

        TestGame.Tap("Button_fever");
        Assert.Equal("Fever Time OFF", lb[3].text);
        Assert.Equal("main-copy_61", sp[1].spriteName);

        TestGame.Tap("Button_share");
        Assert.Equal("main-copy_61", sp[2].spriteName);
        // Turning share off hides ETC_GAMEOBJECT[24] and saves mainShareOnOff 1, with today's
        // weekday, into the player's encoded edata file.
        Assert.False(gm.ETC_GAMEOBJECT[24].activeSelf);
        string file = GameDatabase.pathForDocumentsFile(NetworkManager.Instance.UserId() + "edata.json");
        Assert.Contains("\"dayOfWeek\":\"" + CsvData.GetInstance().ToDayOfWeek() + "\",\"mainShareOnOff\":1", GameDatabase.DecodeString(System.IO.File.ReadAllText(file)));
        TestGame.Tap("Button_share");
        Assert.True(gm.ETC_GAMEOBJECT[24].activeSelf);
        Assert.Equal("main3_07", sp[2].spriteName);

        CultureInfo culture = CultureInfo.CurrentCulture;
        // Under the ko-KR culture, a copy of the tab shows the cafe button. The culture is set
        // back right after one step so that other checks are not affected.
        CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
        OptionTap kr = Object.Instantiate(tab);
        EngineLoop.Step(0.1f);
        CultureInfo.CurrentCulture = culture;
        Assert.NotNull(Named(kr, "Button_cafe"));
        TestGame.Tap("Button_option_close");
        // The close button hides the tab and takes it off the popup tap list.
        Assert.False(tab.gameObject.activeSelf || GameManager.popup_Tap_LIST.Contains(tab.gameObject));
    }

    [Fact]
    public void AnotherLanguageRestartsTheGameInIt()
    {
        TestWorld.New();
        using GameServer.Server server = TestGame.Server();
        GameManager old = Start("o2");
        // The GPGSMng instance is kept so the test can check it is destroyed when the language
        // changes. Unity's == reports a destroyed object as null.
        GPGSMng clock = Singleton<GPGSMng>.GetInstance;
        // A dummy mail entry shows whether the restart empties the mailbox.
        MailBoxList.getInstance().GetMailBoxList().Add("mail");
        TestGame.Tap("Button_main_option");
        // Share is turned off before the restart so the test can check the setting survives it.
        TestGame.Tap("Button_share");
        TestGame.Tap("Button_language");
        UISprite[] bg = Of<UISprite>(old.popup_language.transform);
        // The current language's button background is black and the other is white.
        Assert.Equal(new[] { Color.black, Color.white }, new[] { bg[0].color, bg[1].color });

        TestGame.Tap("Button_en");
        EngineLoop.Step(0.1f);
        // Tapping the language already in use leaves ETC_GAMEOBJECT[2] hidden.
        Assert.False(old.ETC_GAMEOBJECT[2].activeSelf);

        TestGame.Tap("Button_kr");
        Assert.Equal(new[] { Color.white, Color.black }, new[] { bg[0].color, bg[1].color });
        // Choosing KR swaps the colours, shows ETC_GAMEOBJECT[2] and destroys the GPGSMng
        // instance.
        Assert.True(old.ETC_GAMEOBJECT[2].activeSelf);
        Assert.True(clock == null);
        // The test waits until a new GameManager stands in the restarted scene.
        Assert.True(TestGame.RunUntil(() => GameManager.gm != old && GameManager.gm.gameObject != null));
        Assert.Empty(MailBoxList.getInstance().GetMailBoxList());
        TestGame.Tap("Button_main_option");
        // After the restart the share switch is still off and the fever label is in Korean.
        Assert.False(GameManager.gm.ETC_GAMEOBJECT[24].activeSelf);
        Assert.Equal("피버 타임 ON", Of<UILabel>(GameManager.gm.optionTap)[3].text);
    }

    [Fact]
    public void StoryComicPagesJumpsAndReplays()
    {
        TestWorld.New();
        using GameServer.Server server = TestGame.Server();
        GameManager gm = Start("o3");
        StoryToonMng toon = gm.storyToonMng;
        SpriteRenderer shown = Get<SpriteRenderer>(toon, "spriteRenderer");
        Sprite[] list = Get<Sprite[]>(toon, "storyList");
        Sprite first = Get<Sprite>(toon, "story_1_1_language_en");
        UILabel[] l = new[] { "meterNextStoryText", "nowStoryText", "NextCloseButtonText", "text1" }.Select(f => Get<UILabel>(toon, f)).ToArray();
        // The meter is set to 2000, and the labels below read meter texts such as "200m".
        NetworkManager.Instance.mi_meter = 2000;
        void Open(int map, int monster, bool jump)
        {
            // Open writes map and monster into userData1 slots 1 and 2 and sets the jump flag
            // before tapping the story button.
            GameDatabase.GetInstance().DictionarySetData("userData1", 1, map.ToString());
            GameDatabase.GetInstance().DictionarySetData("userData1", 2, monster.ToString());
            toon.playOpenMeterJump = jump;
            TestGame.Tap("Button_main_story");
        }

        Open(4, 20, false);
        Assert.Equal(Etc(449), l[3].text);
        // Map 4 with monster 20 opens on list[3], shows etc row 449 and sets the pref
        // meterstory100 to 1.
        Assert.Same(list[3], shown.sprite);
        Assert.Equal(new[] { "", "Monsters gather on the road ahead.", "NEXT>" }, l.Take(3).Select(x => x.text));
        Assert.Equal(1, EncryptedPlayerPrefs.GetInt("meterstory100"));
        TestGame.Tap("Button_B_Next");
        Assert.Same(list[4], shown.sprite);
        // On list[4] the next-story label names 200m and the button reads CLOSE. Back returns to
        // list[3], and Skip closes the comic.
        Assert.Equal(new[] { "The next story opens at 200m.", "CLOSE" }, new[] { l[0].text, l[2].text });
        TestGame.Tap("Button_B_Back");
        Assert.Same(list[3], shown.sprite);
        TestGame.Tap("Button_B_Skip");
        Assert.False(toon.gameObject.activeSelf);

        Open(7, 10, false);
        // Map 7 with monster 10 does not open without the jump flag. With it, the comic opens on
        // list[3].
        Assert.False(toon.gameObject.activeSelf);
        Open(7, 10, true);
        Assert.Same(list[3], shown.sprite);
        Open(0, 1, false);
        // Map 0 with monster 1 opens on the English first page.
        Assert.Same(first, shown.sprite);

        // With OptionOpen set and a meter of 400, the comic starts at list[6].
        toon.OptionOpen = true;
        toon.OpeionOpenMeter = 400;
        TestGame.Tap("Button_main_story");
        Assert.Same(list[6], shown.sprite);
        TestGame.Tap("Button_B_Next");
        TestGame.Tap("Button_B_Next");
        Assert.Same(list[8], shown.sprite);
        // On list[8] the label shows etc row 447 and CLOSE, and one more Next closes the comic.
        Assert.Equal(new[] { Etc(447), "CLOSE" }, new[] { l[0].text, l[2].text });
        TestGame.Tap("Button_B_Next");
        Assert.False(toon.gameObject.activeSelf);
    }

    [Fact]
    public void StoryChoiceShowsOpenedAndLockedSlots()
    {
        TestWorld.New();
        using GameServer.Server server = TestGame.Server();
        GameManager gm = Start("o4");
        // Only meterstory100 is set before the choice popup opens.
        EncryptedPlayerPrefs.SetInt("meterstory100", 1);
        TestGame.Tap("Button_main_option");
        TestGame.Tap("Button_story_choice");
        StoryChoiceView view = gm.popup_storyChoice.GetComponent<StoryChoiceView>();
        UISprite[] bg = Get<UISprite[]>(view, "boxBg"), img = Get<UISprite[]>(view, "stoty_img");
        UILabel[] names = Get<UILabel[]>(view, "story_name");
        GameObject[] locks = Get<GameObject[]>(view, "lockObj");
        // Slot 0 shows a black background, a hidden image, an active lock and no name. Slot 1
        // shows a white background, a full image, no lock and "Story 2".
        Assert.Equal(new[] { Color.black, Color.white }, new[] { bg[0].color, bg[1].color });
        Assert.Equal(new[] { 0f, 1f }, new[] { img[0].alpha, img[1].alpha });
        Assert.Equal(new[] { true, false }, new[] { locks[0].activeSelf, locks[1].activeSelf });
        Assert.Equal(new[] { "", "Story 2" }, new[] { names[0].text, names[1].text });
    }
}
