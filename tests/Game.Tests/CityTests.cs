/*
 * Each test resets the world with TestWorld.New, runs a GameServer.Server inside a using block so
 * it is disposed afterwards, signs a player up with city rows through Cities, starts the game as
 * that player and taps UI objects by name or by component. The checks then read three layers: the
 * city UI (labels, sprites, toggles), the in-memory rows in CityAbility.getInstance().CityData,
 * and the rows the server stored, fetched with Stored. Timed behaviour follows
 * NetworkManager.Instance.mSvTime: tests read it as "now", wait on it with RunUntil, or set it
 * forward to skip a production period.
 */
using System.Linq;
using Boomlagoon.JSON;
using UnityEngine;
using Xunit;

// The city jobs with the player's buildings stored in the server stand-in: the building lists,
// a floor's state and timers, the city tab.
public class CityTests
{
    // Signs the player up with buildings "floor,type,level,c_build_time,c_time".
    static void Cities(GameServer.Server server, string id, params string[] rows)
    {
        // SignUp goes first so the CityInsert rows belong to a registered member. Each row needs
        // all five comma-separated fields: "1,3,2,-1," splits into c_idx 1, c_city 3, c_level 2,
        // c_build_time -1 and an empty c_time. Without the trailing comma, c[4] would be out of
        // range.
        TestGame.Send(server, id, "{\"CMDG\":\"member\",\"CMD\":\"SignUp\",\"m_id\":\"" + id + "\"}");
        foreach (string[] c in rows.Select(r => r.Split(',')))
        {
            TestGame.Send(server, id, "{\"CMDG\":\"city\",\"CMD\":\"CityInsert\",\"c_idx\":\"" + c[0] + "\",\"c_city\":\"" + c[1]
                + "\",\"c_level\":\"" + c[2] + "\",\"c_build_time\":\"" + c[3] + "\",\"c_time\":\"" + c[4] + "\"}");
        }
    }

    /// <summary>
    /// floor is the 1-based position in the CityList array. It equals the floor number only when
    /// every lower floor has a row; the first test reads its floor-6 building as position 3.
    /// </summary>
    static JSONObject Stored(GameServer.Server server, string id, int floor)
    {
        // Because the condition never holds, RunUntil spends the whole 0.5 seconds running the
        // game before the server is queried.
        TestGame.RunUntil(() => false, 0.5f);
        return TestGame.Send(server, id, "{\"CMDG\":\"city\",\"CMD\":\"CityList\"}")["CityList"].Array[floor - 1].Obj;
    }

    [Fact]
    public void TheCreateListOffersTheUnbuiltTypesAndTheViewListAllTwelve()
    {
        TestWorld.New();
        // The expected label texts below are the English strings.
        EncryptedPlayerPrefs.SetString("language", "EN");
        using (GameServer.Server server = TestGame.Server())
        {
            // Types 3 and 7 are already built. The view list holds all 12 types, and the create
            // list holds 12 − 2 = 10.
            Cities(server, "c1", "1,3,2,-1,", "2,7,1,-1,");
            Assert.True(TestGame.Start("c1"));
            TestGame.Tap("Button_main_city");
            TestGame.Tap("city_floor6");

            CityBuildingListInit[] lists = GameManager.CityMng.gameObject.GetComponentsInChildren<CityBuildingListInit>();
            CityBuildingListInfo[] create = lists[0].gameObject.GetComponentsInChildren<CityBuildingListInfo>();
            Assert.Equal(10, create.Length);
            Assert.Equal(12, lists[1].gameObject.GetComponentsInChildren<CityBuildingListInfo>().Length);
            // With types 3 and 7 taken, the unbuilt types in ascending order run 1, 2, 4, and so
            // on. The third entry is therefore type 4 at level 1, which gives the sprite "4-1".
            Assert.Equal("4-1", create[2].GetComponentInChildren<UISprite>().spriteName);
            Assert.Equal(new[] { "Lv1,Gem Mine", "Makes diamonds for free over time.", "x500", "x100" },
                create[2].gameObject.GetComponentsInChildren<UILabel>().Select(l => l.text));
            CityButtonMng cbm = create[2].GetComponentInChildren<CityButtonMng>();
            // city_idx and cCity are the type (4), cIdx is the floor tapped above (6), and cLevel
            // is the level it builds (1).
            Assert.Equal(new[] { 4, 6, 4, 1 }, new[] { cbm.city_idx, cbm.cIdx, cbm.cCity, cbm.cLevel });

            // Building it costs the listed prices; the floor builds for its time (6 minutes).
            GameInfoValue v = GameDatabase.GetInstance().gInfoValue;
            // This first tap comes before PSD_Save grants 500 and 100, so it builds nothing and
            // only puts message 103 on the confirm label.
            TestGame.Tap(cbm);
            Assert.Equal(GameDatabase.EtcStringLoad("etc_string", 103), GameManager.gm.lab_conf_info.text);
            v.PSD_Save(500, 100, 0, 0, false, false);
            // now is read before the build, so the stored finish time must be now + 6 × 60 = now +
            // 360.
            long now = NetworkManager.Instance.mSvTime;
            TestGame.Tap(cbm);
            Assert.Equal(new[] { 0, 0 }, new[] { v.PotionAll(), v.StonAll() });
            // cState is 0-based, so index 5 is floor 6.
            Assert.Equal("1", GameManager.CityMng.cState[5].lab_level.text);
            // The create list drops from 10 to 9 because type 4 is now built.
            Assert.Equal(9, lists[0].gameObject.GetComponentsInChildren<CityBuildingListInfo>().Length);
            // A floor that holds a building is not built over.
            v.PSD_Save(500, 100, 0, 0, false, false);
            TestGame.Tap("city_floor1");
            TestGame.Tap(lists[0].gameObject.GetComponentsInChildren<CityButtonMng>()[0]);
            Assert.Equal(new[] { 500, 100 }, new[] { v.PotionAll(), v.StonAll() });
            Assert.Equal(new[] { "3", "2" }, new[] { CityAbility.getInstance().CityData[0].Obj["c_city"].Str, CityAbility.getInstance().CityData[0].Obj["c_level"].Str });
            // Floor 6 is the third stored row, after the rows for floors 1 and 2.
            JSONObject stored = Stored(server, "c1", 3);
            Assert.Equal(new[] { "6", "4", "1", (now + 360).ToString(), "create" },
                new[] { "c_idx", "c_city", "c_level", "c_build_time", "type" }.Select(k => stored[k].Str));
        }
    }

    [Fact]
    public void AFloorCompletesItsBuildAndRunsItsFreeProduction()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            // end is 10 seconds ahead on the wall clock. Floor 1's build time of 5 lies far in the
            // past, so that floor counts as finished when the tab opens.
            long end = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 10;
            // The four floors are: floor 1 type 2 already finished, floor 2 type 1 building until
            // end, floor 3 empty (type 0, level 0), and floor 4 type 3 building until end.
            Cities(server, "c2", "1,2,1,5,", "2,1,1," + end + ",", "3,0,0,-1,", "4,3,1," + end + ",");
            Assert.True(TestGame.Start("c2"));
            CityMng city = GameManager.CityMng;
            CityState f1 = city.cState[0], f2 = city.cState[1], f3 = city.cState[2], f4 = city.cState[3];
            JSONArray data = CityAbility.getInstance().CityData;
            long now = NetworkManager.Instance.mSvTime;

            // The tab's open: floor 1 (potion workshop), built by now, completes; c_time from
            // city_ability_1 (60 minutes).
            string log = TestGame.Log(() => TestGame.Tap("Button_main_city"));
            Assert.Equal("1", f1.lab_level.text);
            Assert.Equal("01:00:00", f1.lab_fpTime.text);
            // Single requires exactly one logged line to start with that request name, so opening
            // the tab sends one production request, for floor 1.
            Assert.Single(log.Split('\n'), l => l.StartsWith("CityFreeProducPush"));
            Assert.False(city.bottomCreateProgress.gameObject.activeSelf || city.mapCreateProgress[0].gameObject.activeSelf);
            Assert.True(city.brilator.IsPlaying("bosssuccess"));
            JSONObject stored = Stored(server, "c2", 1);
            // A c_time of now + 3600 is the 60 minutes shown as "01:00:00". c_build_time 0 marks
            // the build as completed.
            Assert.Equal(new[] { (now + 3600).ToString(), "0", "upFinish" }, new[] { stored["c_time"].Str, stored["c_build_time"].Str, stored["type"].Str });

            // Floor 2 (city 1) is still building: no toggle, which forces OFF; its countdown finishes it.
            Assert.False(f2.g_ability_of.activeSelf);
            Assert.Equal(end.ToString(), data[1].Obj["c_build_time"].Str);
            // The wait allows 12 seconds, two more than the 10-second build.
            Assert.True(TestGame.RunUntil(() => data[1].Obj["c_build_time"].Str == "0", 12f));
            // end came from the wall clock, so one second of slack is allowed against the server
            // clock.
            Assert.True(NetworkManager.Instance.mSvTime >= end - 1);
            stored = Stored(server, "c2", 2);
            // Completed by its countdown, it starts its production from then (city_ability_0's minutes).
            Assert.Equal("upFinish", stored["type"].Str);
            // Subtracting the production minutes × 60 from c_time gives the moment production
            // started, which must not come before the build ended.
            Assert.True(long.Parse(stored["c_time"].Str) - 60 * long.Parse(GameDatabase.GetInstance().gInfoValue.GetTxtFileData("city_ability_0")[0]) >= end - 1);
            // Floor 4's workshop, completed by its countdown too, shows its production running at once.
            Assert.True(f4.mFreeProduce);
            Assert.Matches("^[0-9]{2}:[0-9]{2}:[0-9]{2}$", f4.lab_fpTime.text);
            TestGame.Tap("Button_city_close");
            TestGame.Tap("Button_main_city");
            // Closing and reopening the tab refreshes floor 2's toggle, which is now shown with
            // the OFF label.
            Assert.True(f2.g_ability_of.activeSelf && !f2.g_ability_of_effbg.activeSelf);
            Assert.Equal("OFF", f2.l_ability_of.text);
            // Floor 3 holds type 0, so its level label stays empty.
            Assert.Equal(string.Empty, f3.lab_level.text);

            // The clock ticks the timer, then shows the reward; collecting starts the next round.
            Assert.StartsWith("00:59:", f1.lab_fpTime.text);
            // Setting the server clock to now + 3600 ends floor 1's 60-minute production without
            // waiting for it. The reward then appears within 3 seconds of running the loop.
            NetworkManager.Instance.mSvTime = now + 3600;
            Assert.True(TestGame.RunUntil(() => f1.fp_reward_obj.activeSelf, 3f));
            Assert.Equal("city2_fp_Reward", f1.fp_reward_icon.spriteName);
            // The next round's c_time is written into the in-memory row before the refresh and the
            // collect call, so the timer restarts rather than showing the reward again.
            data[0].Obj["c_time"] = (now + 7200).ToString();
            CityAbility.getInstance().DataRefresh(2, 1);
            f1.FreeItemAddComple();
            Assert.True(f1.mFreeProduce && !f1.fp_reward_obj.activeSelf);
        }
    }

    [Fact]
    public void TheCityTabMovesTheSkillButtonAndHidesTheCentreUntilHome()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Assert.True(TestGame.Start("c3"));
            GameManager gm = GameManager.gm;
            Transform skill = gm.ETC_GAMEOBJECT[23].transform;
            TestGame.Tap("Button_main_city");
            // SkillButtonPos[1] is where the skill button sits while the city tab is open, and
            // SkillButtonPos[0] is where it sits at home.
            Assert.Equal(gm.SkillButtonPos[1], skill.localPosition);
            Assert.False(gm.swordCenterUIAllPnt.gameObject.activeSelf);
            // While the city tab is open, its object is listed in popup_Tap_LIST.
            Assert.Contains(GameManager.CityMng.gameObject, GameManager.popup_Tap_LIST);
            Assert.True(GameManager.CityMng.gameObject.activeSelf);
            TestGame.Tap("Button_city_close");
            Assert.Equal(gm.SkillButtonPos[0], skill.localPosition);
            Assert.True(gm.swordCenterUIAllPnt.gameObject.activeSelf);
            Assert.False(GameManager.CityMng.gameObject.activeSelf);
        }
    }
}
