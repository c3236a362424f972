/*
 * Exercises the equipment popup's tabs by sending OnPress or OnClick to its buttons and advancing
 * time with EngineLoop. It then checks the saved userData tables, quest counts, labels and what
 * reaches the server. Play builds each test's fresh world: an optional callback seeds the server
 * before the game starts, the boss collection is emptied, a new SwordDataMng and three zeroed
 * quest counters (11 to 13) are installed, and no touch is held. A held button is modelled by
 * setting Input.touchCount to 1 before the press; repeated buys stop when it returns to 0 or a cap
 * is reached. Deferred saves are read back by logging in to the server.
 */
using System;
using System.Linq;
using Boomlagoon.JSON;
using UnityEngine;
using Xunit;

// The equipment popup's jobs in the Game scene, the deferred saves, the DPS and attack item.
public class EquipmentTests
{
    static GameDatabase Db => GameDatabase.GetInstance();

    // A fresh world and server (before prepares it; no boss collected), then the Game scene
    // unpaused, quests 11–13 counting.
    static GameServer.Server Play(string player, Action<GameServer.Server> before = null)
    {
        TestWorld.New();
        GameServer.Server server = TestGame.Server();
        before?.Invoke(server);
        // The collection is emptied before start so no boss group is counted.
        MonsterClass.bossCollectionList = new JSONArray();
        Assert.True(TestGame.Start(player));
        GameManager.gm.POPUP_CLOSE(GameManager.gm.popup_fur);
        // A new SwordDataMng replaces any attack item flags an earlier test set.
        GameManager.sDM = new SwordDataMng();
        ToDayQuestClass.json_today_quest = JSONObject.Parse("{\"q\":[{\"q_idx\":\"11\",\"q_count\":\"0\"},{\"q_idx\":\"12\",\"q_count\":\"0\"},{\"q_idx\":\"13\",\"q_count\":\"0\"}]}")["q"].Array;
        // Zero means no touch is held; tests set it to 1 before a press to hold the button.
        Input.touchCount = 0;
        return server;
    }

    static void Press(Component b, string message = "OnPress") { b.gameObject.SendMessage(message, true); }
    static void Tab(int i) { Press(GameManager.equipInit_equip.bottomBtn[i]); }
    static string Get(string table, int slot) { return Db.DictionaryGetData(table, slot); }
    static string Quest(int i) { return ToDayQuestClass.json_today_quest[i].Obj["q_count"].Str; }
    static string Etc(int row) { return GameDatabase.EtcStringLoad("etc_string", row); }
    /// <summary>
    /// Finds the key's position in the illust_key list and reads that slot of userData6.
    /// </summary>
    static string Slot(string key) { return Get("userData6", Array.IndexOf(Db.gInfoValue.GetTxtFileData("illust_key"), key)); }

    [Fact]
    public void PartsLevelUpWhileHeldFasterAfterFiveUpTo100()
    {
        using GameServer.Server server = Play("eq1");
        Tab(0);
        EquipmentInfoButton hat = GameManager.equipInit_equip.bt_up[0];
        Db.DictionarySetData("userData0", 5, "1000000");
        Input.touchCount = 1;
        // With 1,000,000 gold, the hold reaches part level 6 by 0.95 s and 11 by 1.55 s, adding
        // five in the last 0.6 s. The next press ends the hold with nothing bought.
        Press(hat);
        EngineLoop.Run(0.95f);
        Assert.Equal("6", Get("userData4", 0));
        EngineLoop.Run(0.6f);
        Assert.Equal("11", Get("userData4", 0));
        Press(hat);
        EngineLoop.Run(1f);
        // 66,000 gold was spent. The quest count, the first-equipment illustration flag, the head
        // sprite, the level label and the next price of 12000 all follow.
        Assert.Equal(new[] { "11", "934000", "11", "1", "cost_head_14", "Lv.11", "12000" }, new[] { Get("userData4", 0), Get("userData0", 5), Quest(0),
            Slot("equipment_frist"), GameManager.gm.pEquipment.parts[0].spriteName, GameManager.equipInit_equip.lab_level[0].text, GameManager.equipInit_equip.lab_price[0].text });

        // All four parts in the 21–30 band give their set's illustration; no part passes 100.
        Input.touchCount = 0;
        EquipTapEquipInit e = GameManager.equipInit_equip;
        // Parts 0 to 2 are set to 25 and part 3 to 20. One tap lifts part 3 to 21, which puts all
        // four parts in the 21–30 band.
        for (int i = 0; i < 4; i++) { Db.DictionarySetData("userData4", i, i == 3 ? "20" : "25"); }
        e.EquipTapEquipRefresh();
        Press(e.bt_up[3]);
        EngineLoop.Run(0.3f);
        Assert.Equal("1", Slot("equipment_fur"));
        // At 100, a tap leaves the part at 100.
        Db.DictionarySetData("userData4", 3, "100");
        e.EquipTapEquipRefresh();
        Press(e.bt_up[3]);
        EngineLoop.Run(0.3f);
        Assert.Equal("100", Get("userData4", 3));
    }

    [Fact]
    public void PetSizeAndDamagePlusCostStonesAndAreSentWhenTheirTimeRunsOut()
    {
        using GameServer.Server server = Play("eq2");
        Db.DictionarySetData("userData0", 4, "100");
        Db.DictionarySetData("userData0", 0, "50");
        Tab(0);
        EquipmentInfoButton[] b = GameManager.uipanel_equipTap_equip.gameObject.GetComponentsInChildren<EquipmentInfoButton>();
        Input.touchCount = 1;
        // userData0 slot 4 starts at 100. Holding plus-damage for 0.25 s and then releasing leaves
        // its level at 2, the slot at 75 and the damage point at 200.
        Press(b.First(x => x.equipB == EquipButtonTag.PlusDamageUp));
        EngineLoop.Run(0.25f);
        Assert.False(GameManager.gm.PdPSender);
        Input.touchCount = 0;
        EngineLoop.Run(0.5f);
        Assert.Equal(new[] { "2", "75" }, new[] { Get("userData0", 8), Get("userData0", 4) });
        Assert.Equal(200f, Db.gInfoValue.mDamagePoint);
        long pet = Db.pDataReturn.mPetDefaltDmg;
        // Pet size level 1 costs 10 more (75 to 65) and raises the pet's base damage.
        Press(b.First(x => x.equipB == EquipButtonTag.PetSizeUp));
        EngineLoop.Run(0.5f);
        Assert.Equal(new[] { "1", "65" }, new[] { Get("userData0", 7), Get("userData0", 4) });
        Assert.True(Db.pDataReturn.mPetDefaltDmg > pet);

        // Logs in to read data7 as the server holds it. It is absent at first, then becomes "1"
        // once the deferred send goes out within 3 s.
        Func<string> sent = () => TestGame.Send(server, "eq2", "{\"CMDG\":\"member\",\"CMD\":\"Login\",\"m_id\":\"eq2\"}")["MemberInfo"].Obj["data7"]?.Str;
        Assert.Null(sent());
        Assert.True(TestGame.RunUntil(() => sent() == "1", 3f));
        Assert.False(GameManager.gm.PdPSender);
    }

    [Fact]
    public void FamilyMoneyLevelHoldStopsAt100WithTheIllustrationAndBuysNothingAt200()
    {
        using GameServer.Server server = Play("eq3", sv =>
        {
            // Before start, the server gets family 2 at level 1 in use, the money level preference
            // is 98, and the local family lists are emptied.
            TestGame.Send(sv, "eq3", "{\"CMDG\":\"member\",\"CMD\":\"SignUp\",\"m_id\":\"eq3\"}");
            TestGame.Send(sv, "eq3", "{\"CMDG\":\"family\",\"CMD\":\"aFamilyUpdate\",\"f_idx\":2,\"f_p_level\":1,\"f_count\":1,\"f_use\":1}");
            EncryptedPlayerPrefs.SetInt("aFamily_money_lv2", 98);
            FamilyClass.f_field_slot.Clear();
            FamilyClass.json_family_info = new JSONArray();
        });
        Tab(2);
        Assert.Throws<NotSupportedException>(() => GameManager.equipInit_family.InitSetData());
        // Gold of 10^30 covers any cost here.
        Db.DictionarySetData("userData0", 5, "1" + new string('0', 30));
        Input.touchCount = 1;
        EquipmentTap_aFamilyInfo row = GameManager.equipInit_family.gameObject.GetComponentsInChildren<EquipmentTap_aFamilyInfo>().First(r => r.obj_have.activeSelf);
        Press(row.b_lvup);
        EngineLoop.Run(1f);
        // The hold stops at 100 and flags the family 2 illustration. Quest 13 counts 2, one for
        // each level bought from 98.
        Assert.Equal(new[] { "100", "1", "2" }, new[] { FamilyClass.GetFamilyData(2)["f_level"].Str, Slot("100Level_family_2"), Quest(2) });
        Assert.Equal("Lv.100 ★1", row.l_level.text);
        // The release after the stop ends the press; it buys nothing.
        Press(row.b_lvup);
        EngineLoop.Run(0.5f);
        Assert.Equal("100", FamilyClass.GetFamilyData(2)["f_level"].Str);
        Assert.Equal(0.02f, aFamilyDatabase.ability_idx_2);
        // At the top level, 200, a hold charges nothing and buys nothing.
        FamilyClass.GetFamilyData(2)["f_level"] = (JSONValue)"200";
        // Gold is noted so the hold at 200 can be shown to cost nothing.
        string gold = Get("userData0", 5);
        Press(row.b_lvup);
        EngineLoop.Run(1f);
        Assert.Equal(new[] { "200", gold }, new[] { FamilyClass.GetFamilyData(2)["f_level"].Str, Get("userData0", 5) });
    }

    [Fact]
    public void EverlastingStatsCostDecoOrPotionsAndRaiseTheFigures()
    {
        using GameServer.Server server = Play("eq4");
        // userData0 slot 6 starts at 10 and slot 2 at 100.
        Db.DictionarySetData("userData0", 6, "10");
        Db.DictionarySetData("userData0", 2, "100");
        Tab(3);
        EquipmentInfoButton[] up = GameManager.equipInit_everl.bt_up;
        // Stats 0, 8, 5 and 2 are tapped once each and stat 5 twice. Each ends at level 1, slot 6
        // falls to 6 and slot 2 to 0. Stat 5's button tag becomes None, so its second tap buys
        // nothing.
        foreach (int i in new[] { 0, 8, 5, 5, 2 }) { Press(up[i]); EngineLoop.Run(0.2f); }
        Assert.Equal(new[] { "1", "1", "1", "1", "6", "0" }, new[] { 0, 8, 5, 2 }.Select(i => Get("userData16", i)).Concat(new[] { Get("userData0", 6), Get("userData0", 2) }));
        Assert.Equal(new object[] { "6", EquipButtonTag.None, "Lv.1", 10.1f, 1.01f }, new object[] { GameManager.equipInit_everl.lab_count.text, up[5].equipB, GameManager.equipInit_everl.lab_level[0].text, Db.gInfoValue.GetSwordMinDmg(0), Db.gInfoValue.mCriticalDmg });
        Assert.True(GameManager.gm.StatSender);

        // Held with 6 points, stat 0 buys Lv.2 and Lv.3 (2 + 3) and stops short of Lv.4 (4).
        Input.touchCount = 1;
        Press(up[0]);
        EngineLoop.Run(1f);
        Input.touchCount = 0;
        Func<string> sent = () => TestGame.Send(server, "eq4", "{\"CMDG\":\"member\",\"CMD\":\"Login\",\"m_id\":\"eq4\"}")["MemberInfo"].Obj["data6"]?.Str;
        Assert.True(TestGame.RunUntil(() => sent() != null, 5f));
        // Level 3 leaves one point. The server's data6 reads "1" once the deferred stat save
        // arrives.
        Assert.Equal(new[] { "3", "1", "0", "1" }, new[] { Get("userData16", 0), Get("userData0", 6), Get("userData16", -1), sent() });
    }

    [Fact]
    public void EachInventoryTabShowsOnlyItsPanelAndClosesTheJewelryTab()
    {
        using GameServer.Server server = Play("eq5");
        TestGame.Tap("Button_main_equip");
        Assert.Contains(GameManager.equipTapObject, GameManager.popup_Tap_LIST);
        UIPanel[] panels = { GameManager.uipanel_equipTap_equip, GameManager.uipanel_equipTap_skill, GameManager.uipanel_equipTap_family, GameManager.uipanel_equipTap_everlasting, GameManager.uipanel_equipTap_relic };
        for (int t = 0; t < 5; t++)
        {
            // The jewelry tab is opened before every tab press so each press can be seen closing
            // it.
            NGUITools.SetActive(GameManager.JryTap, true);
            Tab(t);
            // Only tab t's panel is active, with its button white and the rest gray.
            Assert.Equal(Enumerable.Range(0, 5).Select(i => i == t), panels.Select(p => p.gameObject.activeSelf));
            Assert.Equal(Enumerable.Range(0, 5).Select(i => i == t ? Color.white : Color.gray), GameManager.equipInit_equip.bottomBtn.Select(s => s.color));
            Assert.True(GameManager.equipTapObject.activeSelf && !GameManager.JryTap.activeSelf);
        }
        TestGame.Tap("Button_equip_close");
        Assert.False(GameManager.equipTapObject.activeSelf);
    }

    [Fact]
    public void SkillClicksOpenPopupsLevelUpAndEvolveButTheFirstKangTaStep()
    {
        using GameServer.Server server = Play("eq6");
        EquipmentInfoButton Find(string name) { return GameManager.equipTapObject.GetComponentsInChildren<EquipmentInfoButton>().First(x => x.name == name); }
        Tab(3);
        // Tapping the dungeon sword button on tab 3 and then the first evolution button on tab 1
        // leaves both popups open at once.
        Press(Find("Button_dgSword"), "OnClick");
        Tab(1);
        Db.DictionarySetData("userData0", 4, "1000");
        Press(Find("Button_evo1"), "OnClick");
        Assert.True(GameObject.Find("popup_dungeon_sword_up(Clone)") != null && GameObject.Find("popup_skill_evo1") != null && GameManager.gm.nowPopup);

        EquipTapSkillInit sk = GameManager.equipInit_skill;
        Db.DictionarySetData("userData4", 4, "100");
        // With skill slot 4 at 100, button 1 buys level 1 of slot 5 for 20 (1000 to 980) and
        // counts quest 12, while button 0 changes nothing.
        Press(sk.bt_lvup[1], "OnClick");
        Press(sk.bt_lvup[0], "OnClick");
        Assert.Equal(new[] { "1", "100", "980", "1", "Lv.1" }, new[] { Get("userData4", 5), Get("userData4", 4), Get("userData0", 4), Quest(1), sk.lab_level[1].text });

        // The skill at its max opens KangTa's evolution; its first step needs DecodeShakeString.
        Assert.Equal(8, sk.evo_kangTa[0].bt_up.etcNumber);
        Assert.Contains("DecodeShakeString", TestGame.Log(() => Press(sk.evo_kangTa[0].bt_up, "OnClick")));
        Db.DictionarySetData("userData4", 8, "1");
        // With slot 8 at 1, the step reaches 2 for 515 (980 to 465).
        Press(sk.evo_kangTa[0].bt_up, "OnClick");
        Assert.Equal(new[] { "2", "465", "Lv.2" }, new[] { Get("userData4", 8), Get("userData0", 4), sk.evo_kangTa[0].lab_level.text });
        // With slot 6 at 100 and slot 10 at 1, the evo_grigi tap leaves slot 10 at 1 and puts etc
        // string 104 in the confirmation label.
        Db.DictionarySetData("userData4", 6, "100");
        Db.DictionarySetData("userData4", 10, "1");
        sk.EquipTapSkillRefresh();
        Press(sk.evo_grigi[0].bt_up, "OnClick");
        Assert.Equal(new[] { "1", Etc(104) }, new[] { Get("userData4", 10), GameManager.gm.lab_conf_info.text });
        // Each open evolution popup is closed by its own button, which removes it from popupLIST.
        foreach (GameObject pop in sk.SkillEvo_POPUP.Where(p => p.activeSelf))
            TestGame.Tap(pop.GetComponentInChildren<ButtonMng>());
        Assert.DoesNotContain(GameManager.popupLIST, p => p.name.StartsWith("popup_skill_evo"));
        Assert.False(sk.SkillEvo_POPUP[0].activeSelf || sk.SkillEvo_POPUP[1].activeSelf);
    }

    [Fact]
    public void DpsTextsShowEachSourceOrADashWhereItIsAbsent()
    {
        using GameServer.Server server = Play("eq7");
        // ??= keeps the scene's monster manager and makes one only if none is set.
        GameManager.gm.now_MonsterObjMng ??= new MonsterObjMng();
        Db.gInfoValue.MindFinger = Db.gInfoValue.MagicFinger = false;
        Func<string[]> dps = () => new[] { AttackDps.Dps0_AllAttackDamage(), AttackDps.Dps1_AllAttackDamage(), AttackDps.Dps3_AllAttackDamage(), AttackDps.Dps4_AllAttackDamage(),
            AttackDps.Dps6_AllAttackDamage(), AttackDps.Dps7_AllAttackDamage(), AttackDps.Dps8_AllAttackDamage(), AttackDps.Dps10_AllAttackDamage(), AttackDps.Dps11_AllAttackDamage(), AttackDps.Dps14_AllAttackDamage() };
        // With both fingers off, the base is normal 12 plus critical 24, a total of 36. Absent
        // sources show "- " and the pet shows 0.
        Assert.Equal(new[] { "Total DPS: 36", "Normal 12 + Critical 24 = 36", "Auto attack: 12", "Mind Finger: - ", "Angel Finger: - ", "Aurora: - ", "Pet: 0", "Auto attack: 24", "Mind Finger: - ", "Family: - " }, dps());

        // Slot 0 at 60 re-equipped, the mind finger on, the angel finger bought, aurora 2 in slot
        // 0, attack x2 and family 2 each add a source, so every text then shows a figure.
        Db.DictionarySetData("userData0", 0, "60");
        Db.gInfoValue.Equip();
        Db.gInfoValue.MindFinger = true;
        GameManager.gm.purchaseSucceededSetData("com.mobs.sword_angelfinger", "check");
        EncryptedPlayerPrefs.SetInt("OoraSlot0", 2);
        GameManager.sDM.ItemAttackPowerUpX2 = true;
        FamilyClass.json_sv_data_family.Add(JSONObject.Parse("{\"f_idx\":\"2\",\"f_level\":\"1\",\"f_p_level\":\"1\",\"f_use\":\"1\"}"));
        Db.gInfoValue.SettingFamilyDamage();
        Assert.Equal(new[] { "Total DPS: 187.03A", "Normal 122.25A + Critical 36.90A = 159.15A", "Auto attack: 6.92A", "Mind Finger: 57.66A", "Angel Finger: 57.66A", "Aurora: 27.68A", "Pet: 190", "Auto attack: 13.84A", "Mind Finger: 11.53A", "Family: 3" }, dps());
    }

    [Fact]
    public void TheAttackItemSpriteFollowsItsFlagsAndLevels()
    {
        using GameServer.Server server = Play("eq8");
        ItemAttackPowerUp item = GameObject.Find("ItemAttackPowerUp").GetComponent<ItemAttackPowerUp>();
        UISprite spr = item.GetComponent<UISprite>();
        GameManager.sDM.ItemAttackPowerUpX2 = true;
        Db.DictionarySetData("userData4", 5, "100");
        // shown runs the call and then reads the sprite, so each check sees the result of its own
        // call.
        Func<Action, string> shown = act => { act(); return spr.spriteName; };
        // With x2 on and skill slot 5 at 100, both start and end show x2_evo. With x5 also on,
        // x5_def wins. Slot 12 at 150 gives fpo_sk_2.
        Assert.Equal("x2_evo", shown(item.ItemAttackPowerUpStart));
        Assert.Equal("x2_evo", shown(item.ItemAttackPowerUpEnd));
        GameManager.sDM.ItemAttackPowerUpX5 = true;
        Assert.Equal("x5_def", shown(item.ItemAttackPowerUpStart));
        Db.DictionarySetData("userData4", 12, "150");
        Assert.Equal("fpo_sk_2", shown(item.ItemFpoStart));
    }
}
