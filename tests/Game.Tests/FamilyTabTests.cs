/*
 * Drives the family tab of the equipment popup in the Game scene against a test GameServer. Play
 * signs a player up, pushes each unit with aFamilyUpdate and clears the static FamilyClass tables
 * so that the start loads them again. It then starts the game, sets both ticket counts and opens
 * the tab, returning GameManager.equipInit_family. Most taps run inside TestGame.Log, and the test
 * looks in that log for "Raffle2_prc", "RaffleResultList" or an exception name to see how far the
 * tapped job got. Rows turns the visible list into short strings so that sort orders can be
 * compared. Every test calls TestWorld.New first because the state lives in statics such as
 * FamilyClass, GameManager and NetworkManager.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Boomlagoon.JSON;
using UnityEngine;
using Xunit;

// The family jobs in the Game scene, the family list on the server stand-in.
public class FamilyTabTests
{
    // Units {f_idx, f_p_level, f_count, f_use} on the server; the player enters the Game scene
    // (tables reloaded), opens the equipment popup and its family tab (which lists and stops at the
    // raffle price).
    static EquipmentTap_aFamilyInit Play(GameServer.Server server, string player, params int[][] units)
    {
        // The player signs up in a session of the same name before any family update is sent in
        // that session.
        TestGame.Send(server, player, "{\"CMDG\":\"member\",\"CMD\":\"SignUp\",\"m_id\":\"" + player + "\"}");
        foreach (int[] u in units)
        {
            // u[0] to u[3] fill f_idx, f_p_level, f_count and f_use, and f_level is always sent as
            // 1. The doubled braces are string.Format escapes that produce literal JSON braces.
            TestGame.Send(server, player, string.Format("{{\"CMDG\":\"family\",\"CMD\":\"aFamilyUpdate\",\"f_idx\":{0},\"f_level\":1,\"f_p_level\":{1},\"f_count\":{2},\"f_use\":{3}}}", u[0], u[1], u[2], u[3]));
        }
        // Emptying the slot map and the info, set and raffle-price tables means the start has to
        // load them again, and the family-list test counts those tables afterwards. rfl_p_exp_1 is
        // set before the start.
        FamilyClass.f_field_slot.Clear();
        FamilyClass.json_family_info = new JSONArray();
        FamilyClass.json_family_set = new JSONArray();
        FamilyClass.rfl_prc = new List<int>();
        FamilyClass.rfl_p_exp_1 = 3f;
        Assert.True(TestGame.Start(player));
        // Both ticket counts are set after the start, so the tab shows "x2" on b_ticket_cnt.
        NetworkManager.Instance.mi_fmy_ticket_b = NetworkManager.Instance.mi_fmy_ticket_p = 2;
        TestGame.Tap("Button_main_equip");
        // Pressing Button_tab2 opens the family tab, and the log must reach Raffle2_prc, which
        // shows that the tab's listing job ran that far.
        Assert.Contains("Raffle2_prc", TestGame.Log(() => GameObject.Find("Button_tab2").SendMessage("OnPress", true)));
        return GameManager.equipInit_family;
    }

    /// <summary>
    /// First throws when no UILabel under root has the name, so a missing label fails the test
    /// instead of returning null.
    /// </summary>
    static string Text(GameObject root, string name) { return root.GetComponentsInChildren<UILabel>().First(l => l.name == name).text; }

    static string[] Rows()
    {
        // A row whose obj_no_have is active reads "+". Any other row reads its name, plus " on"
        // when obj_use is active. The order is the order GetComponentsInChildren returns the rows
        // in.
        return GameManager.equipInit_family.gameObject.GetComponentsInChildren<EquipmentTap_aFamilyInfo>()
            .Select(r => r.obj_no_have.activeSelf ? "+" : r.l_name.text + (r.obj_use.activeSelf ? " on" : "")).ToArray();
    }

    // Taps the button; its job stops at the raffle price or pick table.
    static string Stops(string button) { return TestGame.Log(() => TestGame.Tap(button)); }

    /// <summary>
    /// The expected text goes through the same etc_string table and StringChangeInput as the game,
    /// so the expected and shown strings match in every language.
    /// </summary>
    static string Etc(int row, params string[] input) { return GameDatabase.GetInstance().StringChangeInput(GameDatabase.EtcStringLoad("etc_string", row), input); }

    [Fact]
    public void FamilyListAndTablesLoadWithTheMoneyLevelKeptOnTheDevice()
    {
        TestWorld.New();
        using GameServer.Server server = TestGame.Server();
        // The device holds level 7 for unit 14, while the server sends f_level 1 for it. The check
        // that follows expects "7", so the device value wins.
        EncryptedPlayerPrefs.SetInt("aFamily_money_lv14", 7);
        // Unit 2 has f_p_level 1, count 1 and f_use 1. Unit 14 has f_p_level 3, count 9 and is not
        // in use.
        Play(server, "fam1", new[] { 2, 1, 1, 1 }, new[] { 14, 3, 9, 0 });

        // Names here run one above f_idx: 14 is "Sibling 15", and in the tab test 2 is "Sibling 3"
        // and 30 is "Sibling 31". mUpPrice(1) is 1000, the same step the money level-up test
        // spends.
        Assert.Equal(new[] { "7", "Sibling 15", "1000" }, new[] { FamilyClass.GetFamilyData(14)["f_level"].Str, FamilyClass.FamilyInfo(14)["f_name"].Str, FamilyClass.mUpPrice(1).ToString() });
        // Slot 1's entry holds 2, the f_idx of the only unit with f_use 1.
        Assert.Equal(new[] { 1, 2, 1, 1 }, FamilyClass.f_field_slot[1]);
        Assert.Equal(new[] { 2, 20 }, new[] { FamilyClass.ever_up_count[0, 0], FamilyClass.Raffle1_prc()[0] });
        Assert.Equal(0.01f, aFamilyDatabase.ability_idx_2);
        long[] dmg = GameDatabase.GetInstance().gInfoValue.mFamilyDmg;
        // mFamilyDmg is indexed by f_idx: 10 for unit 2 at level 1 and 106 for unit 14 at the
        // device level 7.
        Assert.Equal(new long[] { 10, 106 }, new[] { dmg[2], dmg[14] });

        // A later list keeps the tables loaded once.
        NetworkManager.Instance.aFamilyListSender();
        EngineLoop.Run(1f);
        // The count stays at 401 after the second list. A second load that appended rows would
        // leave more.
        Assert.Equal(401, FamilyClass.rfl_prc.Count);
    }

    [Fact]
    public void TheTabListsEachSortAndStopsAtTheDiamondRafflePrice()
    {
        TestWorld.New();
        using GameServer.Server server = TestGame.Server();
        // There are three units: 2 is in use, while 14 and 30 are not.
        EquipmentTap_aFamilyInit init = Play(server, "fam2", new[] { 2, 1, 1, 1 }, new[] { 14, 1, 1, 0 }, new[] { 30, 1, 1, 0 });
        GameObject tab = init.gameObject;
        // The ratings are C for unit 2, B for 14 and S for 30, and only unit 2 carries " on".
        string c = "[C] Sibling 3 on", b = "[B] Sibling 15", s = "[S] Sibling 31";
        // Before any sort the "+" row comes first, then the ratings run from high to low: S, B, C.
        Assert.Equal(new[] { "+", s, b, c }, Rows());
        // The rating sort turns to low, the wear sort to equipped first, then unequipped first.
        string[][] sorts = { new[] { "+", c, b, s }, new[] { "+", c, b, s }, new[] { "+", b, s, c } };
        string[] buttons = { "b_sort_rating", "b_sort_wear", "b_sort_wear" };
        // Each sort tap lists the tab again, so each tap must reach Raffle2_prc before the new
        // order is read.
        for (int i = 0; i < sorts.Length; i++)
        {
            Assert.Contains("Raffle2_prc", Stops(buttons[i]));
            Assert.Equal(sorts[i], Rows());
        }
        // The sort labels come from etc rows 500 and 502 after the three taps. "x2" is the ticket
        // count Play set.
        Assert.Equal(new[] { Etc(500), Etc(502), "x2" }, new[] { Text(tab, "b_l_sort_rating"), Text(tab, "b_l_sort_wear"), Text(tab, "b_ticket_cnt") });
        // GameObject.Find only finds active objects, so this checks that neither raffle effect is
        // showing.
        Assert.True(GameObject.Find("ps_raffle") == null && GameObject.Find("dia_raffle") == null);

        // The detail of a set's member whose partner is not owned names the partner.
        TestGame.Tap(tab.GetComponentsInChildren<EquipmentTap_aFamilyInfo>()[2].b_detail);
        TestGame.Tap("Button_set0");
        Assert.Equal(Etc(499, "Sibling 30"), GameManager.gm.lab_conf_info.text);
        // The all-damage label shows 10 at this point, the damage unit 2 has at level 1.
        Assert.Equal(Etc(306, "10"), Text(tab, "family_allDmg"));

        // The all-damage label follows the damage each second.
        FamilyClass.GetFamilyData(2)["f_level"] = "30";
        GameDatabase.GetInstance().gInfoValue.SettingFamilyDamage();
        // The run lasts 1.1 s so that at least one one-second refresh falls inside it. After that
        // the label changes from 10 to 158 for unit 2 at level 30.
        EngineLoop.Run(1.1f);
        Assert.Equal(Etc(306, "158"), Text(tab, "family_allDmg"));

        // With the server list emptied, the next sort tap lists nothing but the "+" row. It also
        // shows NoFamily and hides the sort buttons.
        FamilyClass.json_sv_data_family = new JSONArray();
        Assert.Contains("Raffle2_prc", Stops("b_sort_rating"));
        Assert.Equal(new[] { "+" }, Rows());
        Assert.True(GameObject.Find("NoFamily") != null && GameObject.Find("ListSortButtonRoot") == null);
    }

    [Fact]
    public void RafflesWaitForARunningOneAndStopAtTheirPickTable()
    {
        TestWorld.New();
        using GameServer.Server server = TestGame.Server();
        // There is one unit, so each raffle runs with something already owned.
        EquipmentTap_aFamilyInit init = Play(server, "fam3", new[] { 2, 1, 1, 1 });
        string[] raffles = { "b_raffle_ps", "b_raffle_d", "b_ticket", "p_ticket", "Button_free" };
        // While raffle_state is true, each of the five buttons must log no exception.
        init.raffle_state = true;
        foreach (string button in raffles)
        {
            Assert.DoesNotContain("Exception", Stops(button));
        }
        // Once raffle_state is false, the same five buttons each get as far as RaffleResultList.
        init.raffle_state = false;
        foreach (string button in raffles)
        {
            Assert.Contains("RaffleResultList", Stops(button));
        }
    }

    [Fact]
    public void DetailDeployAndLevelUps()
    {
        TestWorld.New();
        using GameServer.Server server = TestGame.Server();
        // There are seven units with f_idx 1 to 7, all at count 1, and only unit 1 is in use.
        EquipmentTap_aFamilyInit init = Play(server, "fam4", Enumerable.Range(1, 7).Select(i => new[] { i, 1, 1, i == 1 ? 1 : 0 }).ToArray());
        Stops("b_sort_rating");
        EquipmentTap_aFamilyInfo[] rows = init.gameObject.GetComponentsInChildren<EquipmentTap_aFamilyInfo>();
        // rows[k] is unit k: row 0 is "+", and rows[2] opens "Sibling 3" of f_idx 2. So Field(idx)
        // taps unit idx + 1 and then Button_field.
        void Field(int idx) { TestGame.Tap(rows[idx + 1].b_detail); TestGame.Tap("Button_field"); }
        TestGame.Tap(rows[2].b_detail);
        GameObject dtl = GameObject.Find("popup_afamily_detail(Clone)");
        // Count 1 shows as "1/2". Before the unit is deployed its ability is "+0%" and the detail
        // has no UISprite.
        Assert.Equal(new[] { "[C] Sibling 3", "1/2", "+0%" }, new[] { Text(dtl, "Label_name"), Text(dtl, "Label_count"), Text(dtl, "Label_ability") });
        Assert.Null(dtl.GetComponentInChildren<UISprite>());

        // Button_field deploys unit 2. Its f_use becomes "2", its ability shows "+1%" and a sprite
        // appears.
        TestGame.Tap("Button_field");
        Assert.Equal(new[] { "2", "+1%" }, new[] { FamilyClass.GetFamilyData(2)["f_use"].Str, Text(dtl, "Label_ability") });
        Assert.NotNull(dtl.GetComponentInChildren<UISprite>());
        // Field(2) deploys unit 3, "Sibling 4", and its row now reads " on".
        Field(2);
        Assert.Equal("[C] Sibling 4 on", Rows()[3]);
        Assert.Equal(new[] { 0.01f, 0.02f }, new[] { aFamilyDatabase.ability_idx_2, aFamilySetDatabase.LoadSetAbility(0) });
        // Three units are in use at this point: 1, 2 and 3.
        Assert.Equal(3, GameManager.mFamilyMng.Count);
        // Field(3) to Field(6) tap units 4 to 7. The last one, unit 7 ("Sibling 8"), ends with etc
        // row 494 naming it.
        for (int i = 3; i <= 6; i++) { Field(i); }
        Assert.Equal(Etc(494, "Sibling 8"), GameManager.gm.lab_conf_info.text);
        // Field(1) taps unit 2 again, and both its ability value and set 0's ability drop to 0.
        Field(1);
        Assert.Equal(new[] { 0f, 0f }, new[] { aFamilyDatabase.ability_idx_2, aFamilySetDatabase.LoadSetAbility(0) });
        // sv reads f_use of the i-th entry of the server's FamilyList. sv(2) and sv(5) are the
        // third and sixth entries of that list.
        Func<int, string> sv = i => TestGame.Send(server, "fam4", "{\"CMDG\":\"family\",\"CMD\":\"aFamilyList\"}")["FamilyList"].Array[i].Obj["f_use"].Str;
        // The deploy changes are sent in the background, so the test polls the server for up to 5
        // s until both values arrive.
        Assert.True(TestGame.RunUntil(() => sv(2) == "3" && sv(5) == "6", 5f));
        TestGame.Tap(rows[3].b_detail);
        // Button_set0 turns the same detail popup to "Sibling 5".
        TestGame.Tap("Button_set0");
        Assert.Equal("[C] Sibling 5", Text(dtl, "Label_name"));

        GameDatabase db = GameDatabase.GetInstance();
        db.DictionarySetData("userData0", 5, "5000");
        // Slot 5 of userData0 goes from 5000 to 4000, so one money level-up of unit 1 costs 1000.
        // Unit 1 goes to level 2, and its damage goes from 10 to 11.
        init.MoneyLevelUp(0, 1);
        Assert.Equal(new[] { "4000", "2", "11" }, new[] { db.DictionaryGetData("userData0", 5), FamilyClass.GetFamilyData(1)["f_level"].Str, db.gInfoValue.mFamilyDmg[1].ToString() });
        init.FamilyAllLevelUpCheck();
        Func<string, ButtonTag> bt = name => init.gameObject.GetComponentsInChildren<ButtonMng>().First(m => m.name == name).bt;
        // With 4000 left and every other unit at level 1, FamilyAllLevelUpCheck gives both all-up
        // buttons their tags.
        Assert.Equal(new[] { ButtonTag.FamilyAllUp, ButtonTag.FamilyDeployedAllUp }, new[] { bt("allup_bm"), bt("Deployed_all_bm") });
        Assert.Equal("Lv.2 ★1", init.gameObject.GetComponentsInChildren<EquipmentTap_aFamilyInfo>()[1].l_level.text);

        // Deployed only, then all; each stops as it lists the tab again.
        db.DictionarySetData("userData0", 5, "1000");
        // The deployed-only all-up runs with 1000. Its log reaches NotSupportedException while it
        // lists the tab again.
        Assert.Contains("NotSupportedException", TestGame.Log(() => { TestGame.Tap("Deployed_all_bm"); EngineLoop.Run(0.5f); }));
        db.DictionarySetData("userData0", 5, "2000");
        Assert.Contains("NotSupportedException", TestGame.Log(() => { TestGame.Tap("allup_bm"); EngineLoop.Run(0.5f); }));
        // The two all-ups spend 1000 + 2000 = 3000 and leave 0. That buys three raises at 1000,
        // which shows in the levels below: units 5, 6 and 7 reach 2 next to unit 1.
        Assert.Equal("0", db.DictionaryGetData("userData0", 5));
        Assert.Equal("2 1 1 1 2 2 2", string.Join(" ", Enumerable.Range(1, 7).Select(i => FamilyClass.GetFamilyData(i)["f_level"].Str)));
        init.FamilyAllLevelUpCheck();
        // With nothing left to spend, the check clears the all-up button's tag to None.
        Assert.Equal(ButtonTag.None, bt("allup_bm"));
    }

    [Fact]
    public void TheFreePickCountsDownAndSwitchesTheButtonWhenDue()
    {
        TestWorld.New();
        using GameServer.Server server = TestGame.Server();
        GameObject tab = Play(server, "fam5").gameObject;
        NetworkManager n = NetworkManager.Instance;
        // The free pick is due 3661 s after server time, that is 1 h 1 min 1 s. After a little
        // over a second the label begins "01 : 01 : 0".
        n.mi_family_pick = n.mSvTime + 3661;
        EngineLoop.Run(1.05f);
        string first = Text(tab, "Label_pickTime");
        Assert.StartsWith(Etc(540) + "01 : 01 : 0", first);
        Assert.Equal(Etc(541), Text(tab, "Label_button"));
        // While the free pick is counting down, Button_free and onEff are not active, and the
        // button label is etc row 541.
        Assert.True(GameObject.Find("Button_free") == null && GameObject.Find("onEff") == null);
        EngineLoop.Run(1.5f);
        // Another 1.5 s changes the text, so the countdown is ticking.
        Assert.NotEqual(first, Text(tab, "Label_pickTime"));

        // Once the pick time equals server time, the label shows all zeros, the button label
        // becomes etc row 542, and the free button and its effect become active.
        n.mi_family_pick = n.mSvTime;
        EngineLoop.Run(1.5f);
        Assert.Equal(Etc(540) + "00 : 00 : 00", Text(tab, "Label_pickTime"));
        Assert.Equal(Etc(542), Text(tab, "Label_button"));
        Assert.True(GameObject.Find("Button_free") != null && GameObject.Find("onEff") != null);
    }
}
