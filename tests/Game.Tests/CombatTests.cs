/*
 * Drives the Game scene through TestGame and EngineLoop and checks combat effects against the
 * game's saved tables. Each test starts a new world and a local server, and most use Field to open
 * the scene for one player with a monster at a fixed large HP. A test then enables scene objects,
 * taps buttons or calls the game's statics, advances simulated time, and reads HP, labels, sprites
 * and stored data. Boss and Group build the JSON commands the server takes for the boss
 * collection, so a test can seed stored groups before start or read them back afterwards.
 */
using Boomlagoon.JSON;
using ScottGarland;
using UnityEngine;
using Xunit;

// The combat jobs in the Game scene: auroras, the shadow clone, the pet's ball and pocket, the boss
// collection, the making list's materials and the dungeon sword popup.
public class CombatTests
{
    /// <summary>
    /// At 10^15 this is large enough that ten aurora ticks, a critical hit or a pet hit leave the
    /// monster alive, so tests can compare the exact remainder.
    /// </summary>
    static readonly BigInteger Hp = new BigInteger("1000000000000000");

    // The Game scene as the player sees it: the first-play popup closed, a monster at full HP.
    static GameManager Field(string player)
    {
        Assert.True(TestGame.Start(player));
        GameManager gm = GameManager.gm;
        // The first-play popup is open after start and is closed here.
        gm.POPUP_CLOSE(gm.popup_fur);
        // Setting both the current and the default HP to Hp makes later bar values a plain ratio
        // of the remainder to Hp.
        gm.now_MonsterObjMng.enemy_hp = gm.now_MonsterObjMng.defalt_hp = Hp;
        return gm;
    }

    // A scene object's enable after the first, which does nothing.
    static GameObject Enable(string name)
    {
        GameObject go = Scenes.CombatField[name];
        // The object is switched on, off and on again, so the behaviour the tests check comes from
        // its second OnEnable.
        go.SetActive(true);
        go.SetActive(false);
        go.SetActive(true);
        return go;
    }

    static string Boss(string id, string fields)
    {
        // Builds a boss command; for example, Boss("List", "") gives
        // {"CMDG":"boss","CMD":"BossList"}. Any fields must begin with a comma, as Group's output
        // does.
        return "{\"CMDG\":\"boss\",\"CMD\":\"Boss" + id + "\"" + fields + "}";
    }

    static string Group(int start, string flags)
    {
        // Writes the fields of one stored group: its start map index and five flags, one per
        // character of flags, so flags needs at least five characters. Group(36, "01000") sets
        // map_num1 to "1" and the other four flags to "0".
        string s = ",\"map_idx\":\"" + start + "\"";
        for (int i = 0; i < 5; i++)
            s += ",\"map_num" + i + "\":\"" + flags[i] + "\"";
        return s;
    }

    [Fact]
    public void AuroraRowsLoadAtIntroInThePlayersLanguage()
    {
        TestWorld.New();
        // The KR language is set before start so the aurora rows load with that language's text at
        // intro.
        EncryptedPlayerPrefs.SetString("language", "KR");
        using (TestGame.Server())
        {
            Assert.True(TestGame.Start("cb_aura"));
            // Four special auroras are counted. Row 4 is looked up by index alone; rows 3 and 1
            // are looked up by index and level.
            Assert.Equal(4, CsvRowAurora.GetAuroraSpecialCount());
            CsvRowAurora.Csv_Aurora row = CsvRowAurora.GetRowLevelAurora(4);
            Assert.Equal("그림자 분신", row.txt_name);
            Assert.Equal(new[] { 23, 16, 25, 19, -1 }, new[] { row.mat1_idx, row.mat2_idx, row.mat3_idx, row.mat4_idx, row.mat5_idx });
            // GetUpgradeGold multiplies the table cost by 10^13, so 3 × 10^16 here means a stored
            // cost of 3000.
            Assert.Equal("30000000000000000", CsvRowAurora.GetUpgradeGold(row.upgrade_gold).ToString());
            Assert.Equal("분신이 치명타 데미지로 공격", row.txt_ability_inStr);
            Assert.Equal("치명타 데미지 +20%", CsvRowAurora.GetRowLevelAurora(3, 2).txt_ability_inStr);
            // The max level of aurora 1 is 10. Asking one past the max, as for aurora 4 next,
            // yields a row with level 0, and the unknown index 9 yields a row with no name.
            Assert.Equal(10, CsvRowAurora.GetRowLevelAurora(1, CsvRowAurora.spAur_max_lv).level);
            Assert.Equal(0, CsvRowAurora.GetRowLevelAurora(4, CsvRowAurora.spAur_max_lv + 1).level);
            Assert.Null(CsvRowAurora.GetRowLevelAurora(9).txt_name);
        }
    }

    [Fact]
    public void ThePoisonAuraHitsTheMonsterTenTimesThenTurnsOff()
    {
        TestWorld.New();
        using (TestGame.Server())
        {
            GameManager gm = Field("cb_poison");
            MonsterObjMng mon = gm.now_MonsterObjMng;
            // Slot 0 is given aurora 1, with one slot selectable and critical damage ×2. The
            // per-tick damage is read before the aura runs.
            EncryptedPlayerPrefs.SetInt("OoraSlot0", 1);
            GameDatabase.GetInstance().gInfoValue.MaxOoraSelect = 1;
            GameDatabase.GetInstance().gInfoValue.mCriticalDmg = 2f;
            BigInteger dmg = AttackDps.DpsAuroraDamage();
            Assert.True(dmg > 0);

            GameObject aura = Enable("oora_posion0");
            // Enabling the aura tints the monster green and shows effect 0 until the aura ends.
            Assert.Equal(Color.green, mon.spr_monster.color);
            Assert.True(gm.making_InDt.oora_OnEffect[0].activeSelf);
            Assert.True(TestGame.RunUntil(() => !aura.activeSelf, 15f));
            // The aura hides itself after ten ticks of dmg each, so the monster's HP and the saved
            // userData1 slot 3 both hold Hp − 10 × dmg.
            BigInteger left = Hp - dmg * 10;
            Assert.Equal(left.ToString(), mon.enemy_hp.ToString());
            Assert.Equal(left.ToString(), GameDatabase.GetInstance().DictionaryGetData("userData1", 3));
            // The bar is compared to 4 places after an integer step, because left × 10000 / Hp
            // truncates. For example, a remainder of 999,999,999,000,000 gives 9999, and then
            // 0.9999.
            Assert.Equal(float.Parse((left * 10000 / Hp).ToString()) / 10000f, gm.monster_hp_bar.value, 4);
            // Label 4 carries the last tick in green. The tint and the effect are undone when the
            // aura hides.
            Assert.Equal(GameManager.ConvertMoneyToString(dmg.ToString()), gm.damage_tween_label[4].text);
            Assert.Equal(Color.green, gm.damage_tween_label[4].color);
            Assert.Equal(Color.white, mon.spr_monster.color);
            Assert.False(gm.making_InDt.oora_OnEffect[0].activeSelf);
        }
    }

    [Fact]
    public void ASpecialAuroraShowsItsPanelForASecondThenFadesAndHides()
    {
        TestWorld.New();
        using (TestGame.Server())
        {
            Field("cb_special");
            // The special aurora list holds one entry, index 3 at level 1, before the panel is
            // enabled.
            SpecialAurora.json_special_aurora = JSONObject.Parse("{\"l\":[{\"a_idx\":\"3\",\"a_level\":\"1\"}]}")["l"].Array;
            UIPanel panel = Scenes.CombatField["oora_special3"].GetComponent<UIPanel>();
            panel.alpha = 0.5f;
            panel.gameObject.SetActive(true);
            // With only the first activation, three seconds change nothing: the panel stays
            // visible at alpha 0.5.
            EngineLoop.Run(3f);
            Assert.True(panel.gameObject.activeSelf && panel.alpha == 0.5f);

            Enable("oora_special3");
            // After the counted enable, alpha reaches 1 within 0.9 s and has begun to drop by 1.4
            // s. The panel then hides itself within another second.
            EngineLoop.Run(0.9f);
            Assert.Equal(1f, panel.alpha);
            EngineLoop.Run(0.5f);
            Assert.True(panel.alpha < 1f && panel.gameObject.activeSelf);
            Assert.True(TestGame.RunUntil(() => !panel.gameObject.activeSelf, 1f));
        }
    }

    [Fact]
    public void TheShadowCloneRunsWithThePlayerAndOtherwiseStrikesOnItsTimer()
    {
        TestWorld.New();
        using (TestGame.Server())
        {
            GameManager gm = Field("cb_clone");
            // The 0.55 s run below is just past this 0.5 auto attack speed. cri is the critical
            // hit the clone is expected to deal.
            GameDatabase.GetInstance().gInfoValue.mAutoAttackSpd = 0.5f;
            BigInteger cri = AttackDps.CriticalAttackDamage();
            // While the player runs, the clone mirrors the run animation and its speed of 2, and
            // it deals no damage.
            gm.animation_Player.Play("P_run");
            gm.animation_Player["P_run"].speed = 2f;
            Animation clone = Enable("sp_aurora4").GetComponent<Animation>();
            EngineLoop.Run(1f);
            Assert.True(clone.IsPlaying("P_run") && clone["P_run"].speed == 2f);
            Assert.Equal(Hp, gm.now_MonsterObjMng.enemy_hp);

            // Once the player is idle, the clone attacks within 0.55 s. Its one critical hit is
            // saved to userData1 slot 3 and shown on label 0.
            gm.animation_Player.Play("P_idle");
            EngineLoop.Run(0.55f);
            Assert.True(clone.IsPlaying("P_attack1"));
            Assert.Equal((Hp - cri).ToString(), GameDatabase.GetInstance().DictionaryGetData("userData1", 3));
            Assert.Equal(GameManager.ConvertMoneyToString(cri.ToString()), gm.damage_tween_label[0].text);

            // With a popup open, the clone goes idle and 1.5 s pass with no further damage.
            gm.POPUP_OPEN(GameManager.OBJ_Notic);
            EngineLoop.Run(1.5f);
            Assert.True(clone.IsPlaying("P_idle"));
            Assert.Equal(Hp - cri, gm.now_MonsterObjMng.enemy_hp);
        }
    }

    [Fact]
    public void ThePetBallFliesItsArcThenHitsTheMonster()
    {
        TestWorld.New();
        using (TestGame.Server())
        {
            GameManager gm = Field("cb_ball");
            // The pet hit is set to 70. After 0.3 s the ball is right of x −200 and above y 0,
            // mid-arc. Its sprite turns to "No" once it has hit, having taken exactly 70 HP.
            GameDatabase.GetInstance().pDataReturn.mPetDefaltDmg = 70;
            PocketBallThrow ball = GameObject.Find("pocket_ball").GetComponent<PocketBallThrow>();
            ball.Shoot();
            EngineLoop.Run(0.3f);
            Vector3 p = ball.transform.position;
            Assert.True(p.x > -200f && p.y > 0f);
            Assert.True(TestGame.RunUntil(() => ball.GetComponent<UISprite>().spriteName == "No", 2f));
            Assert.Equal(Hp - GameDatabase.GetInstance().pDataReturn.mPetDefaltDmg, gm.now_MonsterObjMng.enemy_hp);
        }
    }

    [Fact]
    public void ThePocketShowsTheMonsterSavedInItsTable()
    {
        TestWorld.New();
        using (TestGame.Server())
        {
            Field("cb_pocket");
            // userData8 slot 0 names monster 7. The sprite follows it only after the counted
            // enable, not after the first activation.
            GameDatabase.GetInstance().DictionarySetData("userData8", 0, "7");
            UISprite spr = Scenes.CombatField["pocket_monster"].GetComponent<UISprite>();
            spr.gameObject.SetActive(true);
            Assert.NotEqual("monster_7", spr.spriteName);
            Enable("pocket_monster");
            Assert.Equal("monster_7", spr.spriteName);
        }
    }

    [Fact]
    public void TheBossCollectionLoadsAtIntroAndItsPopupIsBuiltOnce()
    {
        TestWorld.New();
        // The list is cleared first so the count below is only what intro loads.
        MonsterClass.bc_expMapRot.Clear();
        using (GameServer.Server server = TestGame.Server())
        {
            TestGame.Send(server, "cb_boss", "{\"CMDG\":\"member\",\"CMD\":\"SignUp\",\"m_id\":\"cb_boss\"}");
            // The server stores one group starting at map 36 with flag 1 set before the game
            // starts, so intro reads it.
            TestGame.Send(server, "cb_boss", Boss("Insert", Group(36, "01000")));
            GameManager gm = Field("cb_boss");
            Assert.Equal(12, MonsterClass.bc_expMapRot.Count);
            // Map 50 is read from its group-36 record: flag 1 is collected and flag 0 is not.
            Assert.True(MonsterClass.BossCollectionState(50, 1) && !MonsterClass.BossCollectionState(50, 0));

            // The popup is made on the first tap and kept. Closing it hides it and clears
            // nowPopup, and the next tap shows the same object.
            TestGame.Tap("Button_main_boss_collection");
            GameObject popup = gm.popup_boss_collection;
            Assert.Same(popup.GetComponent<BossCollectionInit>(), gm.bClr_init);
            Assert.True(popup.activeSelf && gm.nowPopup);
            TestGame.Tap("Button_boss_collection_close");
            Assert.False(popup.activeSelf || gm.nowPopup);
            TestGame.Tap("Button_main_boss_collection");
            Assert.Same(popup, gm.popup_boss_collection);
            Assert.True(popup.activeSelf);
        }
    }

    [Fact]
    public void CollectingABossUpdatesOrInsertsItsGroupInGroupOrder()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            TestGame.Send(server, "cb_boss2", "{\"CMDG\":\"member\",\"CMD\":\"SignUp\",\"m_id\":\"cb_boss2\"}");
            TestGame.Send(server, "cb_boss2", Boss("Insert", Group(36, "10000")));
            Field("cb_boss2");
            // Map 50 sets flag 2 in the stored group 36. Map 5 has no group yet, so group 4 is
            // inserted with flag 4, ahead of 36 in the local list.
            MonsterClass.BossCollectionUpdate(50, 2);
            MonsterClass.BossCollectionUpdate(5, 4);
            // The condition never holds, so this only runs 0.5 s for the updates to reach the
            // server.
            TestGame.RunUntil(() => false, 0.5f);
            JSONArray stored = TestGame.Send(server, "cb_boss2", Boss("List", ""))["BossList"].Array;
            Assert.Equal(new[] { "4", "36" }, new[] { MonsterClass.bossCollectionList[0].Obj["map_idx"].Str, MonsterClass.bossCollectionList[1].Obj["map_idx"].Str });
            // Substring(1) drops Group's leading comma so the fields form a JSON object. The
            // server also returns group 4 first.
            Assert.Equal(JSONObject.Parse("{" + Group(4, "00001").Substring(1) + "}").ToString(), stored[0].Obj.ToString());
            Assert.Equal("1", stored[1].Obj["map_num2"].Str);
        }
    }

    [Fact]
    public void TheMakingListShowsMaterialsWithTheirDropsAndDesigns()
    {
        TestWorld.New();
        EncryptedPlayerPrefs.SetString("language", "EN");
        using (TestGame.Server())
        {
            GameManager gm = Field("cb_mat");
            Pref_MaterialInfo[] rows = null;
            TestGame.Tap("Button_main_making");
            // The rows appear over frames, so the wait stops once 52 material rows exist, for at
            // most 5 s.
            Assert.True(TestGame.RunUntil(() => (rows = GameManager.making_popup.gameObject.GetComponentsInChildren<Pref_MaterialInfo>()).Length == 52, 5f));
            // For rows 0, 17 and 26 this reads the icon sprite and the first two labels, which
            // hold the name and the drop text.
            string[][] seen = System.Array.ConvertAll(new[] { rows[0], rows[17], rows[26] }, r => new[] { r.GetComponentInChildren<UISprite>().spriteName,
                r.gameObject.GetComponentsInChildren<UILabel>()[0].text, r.gameObject.GetComponentsInChildren<UILabel>()[1].text });
            Assert.Equal(new[] { "mat_iron_ore", "Iron Ore", "Dropped by any monster" }, seen[0]);
            Assert.Equal(new[] { "mat_dragon_scale", "Dragon Scale", "Dropped by the boss from 280m" }, seen[1]);
            Assert.Equal(new[] { "design_0", "Poison Aurora", "Dropped by bosses from 100m" }, seen[2]);
        }
    }

    [Fact]
    public void TheDungeonSwordPopupIsBuiltOnceAndReopened()
    {
        TestWorld.New();
        using (TestGame.Server())
        {
            GameManager gm = Field("cb_dgsword");
            TestGame.Tap("Button_main_equip");
            // The equipment popup is opened and tab 3 is pressed so the dungeon sword button can
            // be tapped.
            GameObject.Find("Button_tab3").SendMessage("OnPress", true);
            TestGame.Tap("Button_dgSword");
            DungeonSwordMng popup = gm.dungeon_SwordMng;
            // The popup is listed in popupLIST and parented under swordUIBoxPopUpParent. After
            // closing, a second tap reuses the same manager.
            Assert.True(popup.gameObject.activeSelf && GameManager.popupLIST.Contains(popup.gameObject));
            Assert.Same(GameManager.swordUIBoxPopUpParent.transform, popup.transform.parent);
            TestGame.Tap("Button_dgsword_close");
            Assert.False(popup.gameObject.activeSelf || gm.nowPopup);
            TestGame.Tap("Button_dgSword");
            Assert.Same(popup, gm.dungeon_SwordMng);
            Assert.True(popup.gameObject.activeSelf);
        }
    }
}
