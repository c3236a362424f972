/*
 * Plays the shop through the test game loop against a local game server, then checks what the
 * player ends up holding. That covers diamonds, potions, stones, finger items, PlayerPrefs
 * purchase counts and member fields the server returns on a fresh Login. Buy opens a shop tab by
 * number and sends OnClick to the object found by the product's name, so that row must be findable
 * when the tab opens. The fake store pays only while GoogleIAB.testPaid is set, and some steps
 * switch internet reachability off. Both are put back in finally blocks, so later tests start
 * unpaid and online.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The shop, purchases, rebirth shop, jewelry bag, ads and rewards, as a player reaches them.
public class ShopTests
{
    /// <summary>
    /// Db and V read the singleton on each use, so after EngineLoop.Reset and a new Start they
    /// refer to the new game's data.
    /// </summary>
    static GameDatabase Db { get { return GameDatabase.GetInstance(); } }
    static GameInfoValue V { get { return Db.gInfoValue; } }
    // The player opens the shop's tab and taps the product's row.
    static void Buy(int tab, string name)
    {
        GameManager.gm.InAppPotionStonPopUpList(tab);
        // If Find returns no object, the SendMessage call throws, so a missing row fails the test
        // here.
        GameObject.Find(name).SendMessage("OnClick", null);
    }
    /// <summary>
    /// Returns the raw table row with no placeholders filled; callers that need values pass it
    /// through StringChangeInput.
    /// </summary>
    static string Etc(int i) { return GameDatabase.EtcStringLoad("etc_string", i); }

    [Fact]
    public void ACashPurchaseGrantsOnlyWhenPaidAndOwnedFingersComeBack()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Assert.True(TestGame.Start("shop1"));
            Buy(3, "com.mobs.sword_diamond110");
            // The unpaid attempt still gets a payload; after half a second more, no diamonds and
            // no PlayerPrefs count show that an unpaid purchase grants nothing.
            Assert.True(TestGame.RunUntil(() => NetworkManager.mPayLoad != "null"));
            EngineLoop.Run(0.5f);
            Assert.Equal(0, V.DiamondAll());
            Assert.Equal(0, PlayerPrefs.GetInt("com.mobs.sword_diamond110"));
            try
            {
                // The flag is set inside try so finally clears it, and consumes the mind finger,
                // even when an assertion fails.
                Prime31.GoogleIAB.testPaid = true;
                Buy(3, "com.mobs.sword_diamond110");
                // An emptied purId marks the finished purchase: 110 diamonds arrive and the
                // product's count becomes 1.
                Assert.True(TestGame.RunUntil(() => NetworkManager.Instance.purId == string.Empty));
                Assert.Equal(110, V.DiamondAll());
                Assert.Equal(1, PlayerPrefs.GetInt("com.mobs.sword_diamond110"));

                Buy(3, "Button_angelfinger");
                Assert.True(TestGame.RunUntil(() => GameManager.gm.ia_expend3 == IAState.Buy));
                Buy(0, "com.mobs.sword_weekblessing");
                // The week pass is checked on the server, with a separate session logging in as
                // shop1 until week_item reads "1".
                Assert.True(TestGame.RunUntil(() => TestGame.Send(server, "w1", "{\"CMDG\":\"member\",\"CMD\":\"Login\",\"m_id\":\"shop1\"}")["MemberInfo"].Obj["week_item"].Str == "1"));

                // The mind finger is bought straight from the store. checkEnd is cleared by
                // reflection so the store is checked again when Game reloads, and that check
                // restores MindFinger.
                Prime31.GoogleIAB.purchaseProduct("com.mobs.sword_mindfinger");
                typeof(Prime31.InAppMng).GetField("checkEnd", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
                SceneManager.LoadSceneAsync("Game");
                Assert.True(TestGame.RunUntil(() => V.MindFinger));
            }
            finally
            {
                Prime31.GoogleIAB.testPaid = false;
                Prime31.GoogleIAB.consumeProduct("com.mobs.sword_mindfinger");
            }

            GameManager gm = GameManager.gm;
            // The magic finger costs diamonds: 110 fall to 10.
            Buy(3, "com.mobs.sword_magicfinger1");
            Assert.True(V.MagicFinger);
            Assert.Equal(10, V.DiamondAll());
            // With 10 diamonds the mechanic finger gives text 103. Its OK opens shop tab 2 and
            // closes the notice.
            Buy(3, "com.mobs.sword_mechanicfinger_1");
            Assert.Equal(Etc(103), gm.lab_conf_info.text);
            TestGame.Tap(gm.notic_ok_button);
            Assert.True(GameManager.aInit_cash.ads_tap[2].activeSelf && !GameManager.OBJ_Notic.activeSelf);
            // After userData0 field 2 is set to 100, the same purchase succeeds, marks userData21
            // field 3, and leaves 50 potions.
            Db.DictionarySetData("userData0", 2, "100");
            Buy(3, "com.mobs.sword_mechanicfinger_1");
            Assert.Equal("1", Db.DictionaryGetData("userData21", 3));
            Assert.Equal(50, V.PotionAll());

            // The week pass comes back with the next login: its row, on a device that has not
            // bought it, says it is active.
            EngineLoop.Reset();
            // Reset plus the deleted PlayerPrefs key acts as a device that never bought the pass,
            // so text 437 can come only from the server's record.
            PlayerPrefs.DeleteKey("com.mobs.sword_weekblessing");
            Assert.True(TestGame.Start("shop1"));
            Buy(0, "com.mobs.sword_weekblessing");
            Assert.Equal(Etc(437), GameManager.gm.lab_conf_info.text);
        }
    }

    [Fact]
    public void TheShopListsUnboughtPackagesInRowsOnTheFreeStationTab()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Assert.True(TestGame.Start("shop2"));
            ADSInit a = GameManager.aInit_cash;
            // The five package rows are read from the private ObjList field by reflection.
            GameObject[] rows = (GameObject[])typeof(ADSInit).GetField("ObjList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(a);
            // The values are set before the shop opens because the rows are laid out on opening;
            // afterwards rows 1, 3 and 4 show.
            PlayerPrefs.SetInt("com.mobs.beginnerset1", 4);
            Db.DictionarySetData("userData0", 35, "1");
            TestGame.Tap("Button_main_shop");
            Assert.Equal(new[] { false, true, false, true, true }, Array.ConvertAll(rows, r => r.activeSelf));
            // Visible rows are packed from the top in steps of 95: row 3 sits at 65, row 4 at -30,
            // and a lone row at 160.
            Assert.Equal(65f, rows[3].transform.localPosition.y);
            Assert.Equal(-30f, rows[4].transform.localPosition.y);
            // The shop opens on tab 1; its bottom button is white and tab 0's is black.
            Assert.True(a.ads_tap[1].activeSelf && !a.ads_tap[0].activeSelf);
            Assert.Equal(new[] { Color.black, Color.white }, new[] { a.bottomBtn[0].color, a.bottomBtn[1].color });
            Assert.NotNull(GameObject.Find("Button_video"));
            // Tapping each other tab shows its panel, hides tab 1's and turns its own button
            // white.
            foreach (int tab in new[] { 0, 2, 3 })
            {
                TestGame.Tap("bottomBtn" + tab);
                Assert.True(a.ads_tap[tab].activeInHierarchy && !a.ads_tap[1].activeSelf && a.bottomBtn[tab].color == Color.white);
            }

            // The shop is closed and reopened so the new values take effect; only row 4 is left,
            // and it moves up to the top slot.
            PlayerPrefs.SetInt("com.mobs.beginnerset1", 5);
            Db.DictionarySetData("userData0", 16, "1");
            TestGame.Tap("Button_shop_close");
            TestGame.Tap("Button_main_shop");
            Assert.Equal(new[] { false, false, false, false, true }, Array.ConvertAll(rows, r => r.activeSelf));
            Assert.Equal(160f, rows[4].transform.localPosition.y);
        }
    }

    [Fact]
    public void TheRebirthShopShowsTheRatingAndBindsItsRowsByDiamondsAndRating()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Assert.True(TestGame.Start("shop3"));
            // userData0 field 44 holds the diamonds, which later sums start from (150 - 100 = 50).
            // With field 22 at 350, the panel shows rating C and B as next at 400.
            Db.DictionarySetData("userData0", 22, "350");
            Db.DictionarySetData("userData0", 44, "150");
            TestGame.Tap("Button_main_rebirth");
            GameObject juven = GameManager.gm.popup_juvenescence;
            UILabel[] info = GameObject.Find("obj_reward").GetComponentsInChildren<UILabel>();
            Assert.Equal(Etc(387) + "C", info[0].text);
            Assert.Equal(Db.StringChangeInput(Etc(388), new[] { "B", "400" }), info[1].text);
            Assert.Equal("x4", info[2].text);
            RebirthRatingPSBuyInfo[] rows = juven.GetComponentsInChildren<RebirthRatingPSBuyInfo>();
            // Eleven rows are drawn, each bound to a ButtonMng with its own tag and values.
            Assert.Equal(11, rows.Length);
            ButtonMng buy = rows[2].GetComponentInChildren<ButtonMng>();
            // Row 2 is affordable, so its button asks before buying 300 potions.
            Assert.Equal(new object[] { ButtonTag.DiaUsePshs_buy_noti, "rebirth_rt_buy_potion", 300, 2 }, new object[] { buy.bt, buy.etcString2, buy.etcNumber, buy.etcNumber2 });
            buy = rows[5].GetComponentInChildren<ButtonMng>();
            // Row 5 needs a higher rating than the player has, so its button carries the current
            // rating C and the required A for text 411.
            Assert.Equal(new object[] { ButtonTag.DiaUseRebirthErr, "C", "A" }, new object[] { buy.bt, buy.etcString, buy.etcString2 });
            TestGame.Tap(buy);
            Assert.Equal(Db.StringChangeInput(Etc(411), new[] { "C", "A" }), GameManager.gm.lab_conf_info.text);
            // The second diamond-consume entry shows stones x200 and, with 150 diamonds held, asks
            // before buying.
            PSDBuyDiamondCousume ston = juven.GetComponentsInChildren<PSDBuyDiamondCousume>()[1];
            Assert.Equal(Etc(15) + " x200", ston.gameObject.GetComponentsInChildren<UILabel>()[1].text);
            Assert.Equal(ButtonTag.DiaUsePshs_buy_noti, ston.GetComponentInChildren<ButtonMng>().bt);

            // A row's buy asks first; OK spends 100 diamonds for the row's count of its item.
            TestGame.Tap(rows[2].GetComponentInChildren<ButtonMng>());
            // The question names the item (text 14) and its count. OK moves 100 diamonds into 300
            // potions.
            Assert.Equal(Db.StringChangeInput(Etc(410), new[] { Etc(14), "300" }), GameManager.gm.lab_conf_info.text);
            TestGame.Tap(GameManager.gm.notic_ok_button);
            Assert.Equal(new[] { 50, 300 }, new[] { V.DiamondAll(), V.PotionAll() });
            Assert.False(GameManager.OBJ_Notic.activeSelf);

            // Bound while 100 were held, the row's OK spends nothing now that 50 are left.
            TestGame.Tap(rows[2].GetComponentInChildren<ButtonMng>());
            // With only 50 diamonds, OK gives text 73 and changes no totals.
            TestGame.Tap(GameManager.gm.notic_ok_button);
            Assert.Equal(Etc(73), GameManager.gm.lab_conf_info.text);
            Assert.Equal(new[] { 50, 300 }, new[] { V.DiamondAll(), V.PotionAll() });
            // A second OK opens shop tab 3 in place of the notice.
            TestGame.Tap(GameManager.gm.notic_ok_button);
            Assert.True(GameManager.aInit_cash.ads_tap[3].activeInHierarchy && !GameManager.OBJ_Notic.activeSelf);

            // Shown again, the rows bind to the diamonds held then.
            TestGame.Tap("Button_shop_close");
            // The rating value is raised while the shop is closed, and the panel is shut and
            // reopened so its rows bind again.
            Db.DictionarySetData("userData0", 22, "2500");
            TestGame.Tap("Button_juven_close");
            Assert.False(juven.activeSelf);
            TestGame.Tap("Button_main_rebirth");
            Assert.Null(GameObject.Find("obj_reward"));
            // With 2500 the reward block is gone, and the stone entry now reports no diamonds,
            // since 50 are held.
            Assert.Equal(ButtonTag.DiaUseNoDia, ston.GetComponentInChildren<ButtonMng>().bt);
        }
    }

    [Fact]
    public void TheJewelryBagGrowsForDiamondsElseTheShopOpensAndOfflineNothing()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Assert.True(TestGame.Start("shop4"));
            GameManager gm = GameManager.gm;
            // Bag level 1 with the item {3, 2, 5} opens the extend popup. It shows icon
            // jewelry_3_2, count x5 and a price of x150.
            NetworkManager.Instance.jry_invenLv = 1;
            gm.JewelryInventoryExtend(new[] { 3, 2, 5 }, 1);
            GameObject pop = gm.obj_Jewelry_Extend;
            Assert.True(pop.activeSelf && !gm.inven_ButtonJewelryTap.activeSelf);
            Assert.Equal(new[] { "jewelry_3_2", "x5", "x150" }, new[] { gm.inven_jry_icon.spriteName, gm.inven_jry_cnt.text, gm.lab_inven_dia_price.text });
            Assert.Equal(Etc(70), gm.lab_inven_bottom.text);
            // The effect color is taken from main_eff_jry_color at the item's first number, 3.
            Assert.Equal(gm.main_eff_jry_color[3], gm.inven_jry_effect.colorAnimation[1]);

            // 100 diamonds are below the 150 price, so the shop opens at tab 3.
            Db.DictionarySetData("userData0", 44, "100");
            TestGame.Tap("Button_InvenExpend");
            Assert.True(GameManager.aInit_cash.ads_tap[3].activeInHierarchy);
            Db.DictionarySetData("userData0", 44, "200");
            try
            {
                // Offline, even with 200 diamonds held the bag level stays 1.
                Application.internetReachability = NetworkReachability.NotReachable;
                TestGame.Tap("Button_InvenExpend");
                Assert.Equal(1, NetworkManager.Instance.jry_invenLv);
            }
            finally
            {
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            }
            // Online, 200 - 150 leaves 50 diamonds. The popup closes, the grow effect plays and
            // the bag size label reads 30.
            TestGame.Tap("Button_InvenExpend");
            Assert.Equal(50, V.DiamondAll());
            Assert.True(!pop.activeSelf && gm.jryInit.Eff_InvenExpend.activeSelf && gm.jryInit.inOutState);
            Assert.Equal("30", GameObject.Find("Label_inven_size").GetComponent<UILabel>().text);
            // The server's jry_invenLv is polled through fresh logins until it reads "2".
            Assert.True(TestGame.RunUntil(() => TestGame.Send(server, "j4", "{\"CMDG\":\"member\",\"CMD\":\"Login\",\"m_id\":\"shop4\"}")["MemberInfo"].Obj["jry_invenLv"].Str == "2"));
        }
    }

    [Fact]
    public void VideoAdsOfEachNetworkOrTheMonthPassPayTheirReward()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Assert.True(TestGame.Start("shop5"));
            GPGSMng g = Singleton<GPGSMng>.GetInstance;
            TestGame.Tap("Button_main_shop");
            // The shop's video button pays 20 potions.
            TestGame.Tap("Button_video");
            Assert.Equal(20, V.PotionAll());
            // The AppLovin reward message and the AdMob video together bring the total to 60.
            GameObject.Find("GPGSMng").SendMessage("onAppLovinEventReceived", "REWARDAPPROVEDINFO|20|potion");
            Assert.True(g.gAdMob.AdMobFullAdIsReady());
            g.gAdMob.VideoSubShowGoogleAd("adsPotion");
            Assert.Equal(60, V.PotionAll());
            // With the month-pass flag set, the two ShowAd calls, one of them with "none", add 20
            // more, for 80.
            NetworkManager.Instance.m_mounth_VideoItem = true;
            g.uADMng.ShowAd("adsPotion");
            g.uADMng.ShowAd("none");
            Assert.Equal(80, V.PotionAll());
            try
            {
                Application.internetReachability = NetworkReachability.NotReachable;
                // Offline, VideoAdsCheck reports false.
                Assert.False(g.uADMng.VideoAdsCheck());
            }
            finally
            {
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            }
        }
    }

    [Fact]
    public void TheTnkOfferwallOpensItsStationForTheHashedPlayer()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Assert.True(TestGame.Start("shop6"));
            TestGame.Tap("Button_main_shop");
            // Console output is captured while the stone station opens. It must hold the station
            // text, "for" and the MD5 of "mobsPlayer" plus the encoded player id.
            string log = TestGame.Log(() => TestGame.Tap("Button_ston_stations"));
            Assert.Contains("강화석 충전소! for " + EncryptedPlayerPrefs.Md5("mobsPlayer" + GameDatabase.EncodeString("shop6")), log);
            Assert.Equal("ston", TnkAd.EventHandler.stationsName);
            // The station name switches from "ston" to "potion", and GPGSMng's factory is the same
            // instance as TnkFactoryMng's.
            Assert.Same(Singleton<GPGSMng>.GetInstance.tnkFactory, TnkFactoryMng.GetInstance());
            TestGame.Tap("Button_potion_stations");
            Assert.Equal("potion", TnkAd.EventHandler.stationsName);
        }
    }

    [Fact]
    public void AFacebookShareAnswerPaysTheQuestUnlessCancelled()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Assert.True(TestGame.Start("shop7"));
            TestGame.Tap("Button_main_shop");
            // The share button pays 20 potions.
            TestGame.Tap("Button_today_share");
            Assert.Equal(20, V.PotionAll());
            // A cancelled share answer leaves the total at 20.
            FBFeedDialog.GetInstance().FeedShareResult("{\"cancelled\":true}");
            Assert.Equal(20, V.PotionAll());
        }
    }

    [Fact]
    public void ANewPlayerTakesTheFirstPlayRewardIntoTheTutorialOnce()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Assert.True(TestGame.Start("shop8"));
            GameManager gm = GameManager.gm;
            // A new player starts with the first-play popup open at its box, with the reward
            // hidden and nowPopup set.
            Assert.True(gm.popup_fur.activeSelf && gm.popup_fur_box.activeSelf && !gm.popup_fur_reward.activeSelf && gm.nowPopup);
            TestGame.Tap("Button_fur_box");
            Assert.True(!gm.popup_fur_box.activeSelf && gm.popup_fur_reward.activeSelf);
            TestGame.Tap("Button_fur_reward");
            Assert.False(gm.popup_fur.activeSelf);
            Assert.NotNull(GameObject.Find("tutorial_first_in_game(Clone)"));
            TestGame.Tap("Button_tuto_close");
            Assert.False(gm.nowPopup);
            // After the tutorial closes, the first-play reward totals are 500 potions, 250 stones
            // and 300 diamonds.
            Assert.Equal(new[] { 500, 250, 300 }, new[] { V.PotionAll(), V.StonAll(), V.DiamondAll() });
            Assert.True(TestGame.RunUntil(() => TestGame.Send(server, "f8", "{\"CMDG\":\"member\",\"CMD\":\"Login\",\"m_id\":\"shop8\"}")["MemberInfo"].Obj["mi_meter"].Str != "0"));
            EngineLoop.Reset();
            Assert.True(TestGame.Start("shop8"));
            // Once the server's mi_meter has moved off "0", a restart creates no first-play popup.
            Assert.Null(GameManager.gm.popup_fur);
        }
    }
}
