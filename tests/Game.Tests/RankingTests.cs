/*
 * Drives the ranking panel through the test game loop and a local game server, and checks what it
 * draws. Signed-up players with meters are ranked, and the player's own rank label is checked. The
 * ranked players' equipment previews are built from a hand-made rank list. The reward popup is fed
 * a JSON reward directly. Rows needs the panel's server reply before any test can read rows. Etc
 * fetches a numbered row of etc_string with its placeholders filled, so expected texts follow the
 * string table rather than fixed words.
 */
using System;
using System.Linq;
using Boomlagoon.JSON;
using UnityEngine;
using Xunit;

// The ranking panel of the Game scene, its rows and ranked-player previews, and the reward popup.
public class RankingTests
{
    static string Etc(int row, params string[] st)
    {
        // Placeholders are filled by StringChangeInput first, then the literal backslash-n pairs
        // of the table become real newlines, so the result compares equal to the label showing it.
        return GameDatabase.GetInstance().StringChangeInput(GameDatabase.EtcStringLoad("etc_string", row), st).Replace("\\n", "\n");
    }

    static T Part<T>(Component root, string name) where T : Component
    {
        // First throws when no child of that type has the name, so a renamed part fails at lookup
        // instead of yielding null.
        return root.gameObject.GetComponentsInChildren<T>().First(c => c.name == name);
    }

    // The player taps the ranking button (the panel opens and asks the server for the list); runs
    // until the reply has drawn it.
    static Rank1_Info[] Rows()
    {
        // The old list reference is kept so the wait can tell a fresh reply from the list already
        // held; the comparison is by reference, so any replaced array counts, even an equal one.
        JSONArray before = RankTotalClass.RankList;
        TestGame.Tap("Button_main_rank");
        // Gives the reply five seconds of simulated time; false means no reply replaced the list.
        Assert.True(TestGame.RunUntil(() => RankTotalClass.RankList != before, 5f));
        return RankTotalClass.RankTop100_gObj.GetComponentsInChildren<Rank1_Info>();
    }

    [Fact]
    public void TheServersRankListFillsTheOpenPanel()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            for (int i = 1; i <= 5; i++)
            {
                // Player i signs up as rk{i} and reports a meter of i*100, so rk1 to rk5 hold 100
                // to 500.
                TestGame.Send(server, "r" + i, "{\"CMDG\":\"member\",\"CMD\":\"SignUp\",\"m_id\":\"rk" + i + "\"}");
                TestGame.Send(server, "r" + i, "{\"CMDG\":\"member\",\"CMD\":\"UserInfo\",\"mi_meter\":\"" + i * 100 + "\"}");
            }
            // rk0 has sent no meter yet, so only the five others are listed and the own-rank label
            // shows text 533 with nothing filled in.
            Assert.True(TestGame.Start("rk0"));
            Rank1_Init init = RankTotalClass.total_rank_init;
            Assert.Equal(5, Rows().Length);
            Assert.Equal(Etc(533), Part<UILabel>(init, "Label_myrank").text);

            GameDatabase db = GameDatabase.GetInstance();
            // The three userData1 fields are sent by UserInfoSender, and the half-second wait lets
            // the server store them before the panel asks again; per the assertions they report a
            // best of 250.
            db.DictionarySetData("userData1", 0, "2");
            db.DictionarySetData("userData1", 1, "2");
            db.DictionarySetData("userData1", 2, "10");
            NetworkManager.Instance.UserInfoSender();
            TestGame.RunUntil(() => false, 0.5f);
            Rank1_Info[] rows = Rows();
            // Rows sort by meter, highest first: 500, 400, 300, 250, 200, 100. That puts rk0
            // fourth, and each name is prefixed with "#" and its rank.
            Assert.Equal(new[] { "#1 rk5", "#2 rk4", "#3 rk3", "#4 rk0", "#5 rk2", "#6 rk1" }, rows.Select(r => Part<UILabel>(r, "Label_name").text));
            Assert.Equal("BEST : 250meter", Part<UILabel>(rows[3], "Label_score").text);
            // Rows 0, 4 and 5 get different line sprites, and rows 0 and 4 different widths; the
            // last row's sprite is named "No".
            Assert.Equal(new[] { "illust_outline6", "illust_outline2", "No" }, new[] { 0, 4, 5 }.Select(i => Part<UISprite>(rows[i], "Sprite_line").spriteName));
            Assert.Equal(new[] { 615, 601 }, new[] { 0, 4 }.Select(i => Part<UISprite>(rows[i], "Sprite_line").width));
            // Text 532 takes the meter first and the rank second.
            Assert.Equal(Etc(532, "250", "4"), Part<UILabel>(init, "Label_myrank").text);

            // The notice counts the days to Sunday of the server's day, then changes message.
            int days = (7 - (int)DateTimeOffset.FromUnixTimeSeconds(NetworkManager.Instance.mSvTime + 32400).DayOfWeek) % 7;
            // The day count is taken from the server time shifted by 32400 seconds. For example, a
            // Wednesday (DayOfWeek 3) gives (7 - 3) % 7 = 4, and a Sunday gives 0.
            UILabel notice = Part<UILabel>(init, "Label_move");
            Assert.Equal(Etc(543, days.ToString()), notice.text);
            // The notice must change within 15 seconds; either of the two follow-up texts is
            // accepted.
            Assert.True(TestGame.RunUntil(() => notice.text == Etc(544) || notice.text == Etc(546), 15f));
        }
    }

    [Fact]
    public void ThePreviewDressesFromCostumesElseSkillsElseDefaultsAndATapTogglesTheSword()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Assert.True(TestGame.Start("rp1"));
            Rows();
            // Three hand-made rows replace the list. Row a has costume types 1 to 3 and one skill,
            // row b has only skills, and row c has a null data0 and nothing else.
            RankTotalClass.GetRankListResult(JSONObject.Parse("{\"l\":[{\"m_idx\":\"7\",\"r_score\":\"9\",\"mi_name\":\"a\",\"data0\":\"150\",\"data22\":\"100\","
                + "\"costume\":[{\"c_type\":\"1\",\"c_idx\":\"5\"},{\"c_type\":\"2\",\"c_idx\":\"3\"},{\"c_type\":\"3\",\"c_idx\":\"0\"}],\"member_skill\":{\"data0\":\"25\"}},"
                + "{\"m_idx\":\"8\",\"r_score\":\"8\",\"mi_name\":\"b\",\"data0\":\"120\",\"data22\":\"5\",\"member_skill\":{\"data0\":\"25\",\"data1\":\"20\",\"data2\":\"0\",\"data3\":\"10\"}},"
                + "{\"m_idx\":\"9\",\"r_score\":\"7\",\"mi_name\":\"c\",\"data0\":null}]}")["l"].Array);
            RankPlayerEquipment[] eq = RankTotalClass.RankTop100_gObj.GetComponentsInChildren<RankPlayerEquipment>();
            // Each string joins every sprite name of one preview in child order. Row a's costumes
            // give the head and armor pieces, with gloves left "No". Row b, without costumes, gets
            // every cost_ piece from its skills, gloves and shoes included. Row c gets an empty
            // head name, sword_1, and the same default pieces row a left unfilled.
            Assert.Equal(new[]
            {
                "head_8,sword_20,cost_head_4,cost_armor_2,cost_armor_l_3,cost_armor_r_3,No,No,No,No,f,r_l_1,f,l_l_1,,",
                "head_12,sword_120,cost_head_15,cost_armor_1,cost_armor_l_2,cost_armor_r_2,cost_gloves_hl_1,cost_gloves_uhl_1,cost_gloves_hr_1,cost_gloves_uhr_1,cost_shoes_f_1,cost_shoes_ufl_1,cost_shoes_f_1,cost_shoes_ufr_1,,",
                ",sword_1,No,No,No,No,No,No,No,No,f,r_l_1,f,l_l_1,,",
            }, eq.Select(e => string.Join(",", e.gameObject.GetComponentsInChildren<UISprite>().Select(s => s.spriteName))));
            UISprite sword = Part<UISprite>(eq[1], "sword");
            // The sword holder's x scale is 1 for the first preview and 0.6 for the second.
            Assert.Equal(new[] { 1f, 0.6f }, eq.Take(2).Select(e => Part<Transform>(e, "swordParent").localScale.x));
            // sword_20 is drawn from the 1 to 100 sword atlas, and sword_120 from the 101 to 130
            // atlas, which hand_r1 follows as well.
            Assert.Same(GameManager.gm.atlas_sword_1_100, Part<UISprite>(eq[0], "sword").atlas);
            Assert.Same(GameManager.gm.atlas_sword_101_130, sword.atlas);
            Assert.Same(GameManager.gm.atlas_sword_101_130, Part<UISprite>(eq[1], "hand_r1").atlas);

            GameObject row = eq[1].transform.parent.gameObject;
            // OnClick is sent to the row that parents the preview; the first click hides the sword
            // (alpha 0) and the second shows it again.
            row.SendMessage("OnClick", null);
            Assert.Equal(0f, sword.alpha);
            row.SendMessage("OnClick", null);
            Assert.Equal(1f, sword.alpha);
        }
    }

    [Fact]
    public void TheRewardPopUpShowsTheRankAndTheBattleCoins()
    {
        TestWorld.New();
        TestWorld.Network();
        // The popup is built bare, and its two private label fields are set by reflection because
        // SetData writes into them.
        RankingRewardPopUp popup = new GameObject("popup_rank_reward").AddComponent<RankingRewardPopUp>();
        UILabel rank = new GameObject("Label_rank").AddComponent<UILabel>(), count = new GameObject("Label_count").AddComponent<UILabel>();
        typeof(RankingRewardPopUp).GetField("lab_rank", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(popup, rank);
        typeof(RankingRewardPopUp).GetField("lab_rwd_cnt", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(popup, count);
        // A battle_coin of 120.7 shows as "x120", so the fraction is dropped and not rounded up;
        // the rank fills text 573.
        popup.SetData(JSONObject.Parse("{\"rank\":\"3\",\"battle_coin\":120.7}"));
        Assert.Equal(Etc(573, "3"), rank.text);
        Assert.Equal("x120", count.text);
    }
}
