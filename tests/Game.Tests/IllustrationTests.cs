/*
 * Drives illustration unlocks, rewards and restores in the Game scene against a test GameServer.
 * Start signs a player up in the shared session "t", sends any illustrator requests first, sets
 * the userId pref and starts the game. Record waits one second so that queued sends can arrive,
 * then fetches IlluList and returns the entry for an i_idx, or null. Tests go through
 * GameManager.IllustType and IllustTapOpen, then check the userData slots, the illustration popup
 * and the server record.
 */
using Boomlagoon.JSON;
using UnityEngine;
using Xunit;

// The illustrations: unlocking by key, the relic reward button, the list restored at Intro.
public class IllustrationTests
{
    static GameDatabase db { get { return GameDatabase.GetInstance(); } }

    // The player signs up in the test's session "t" and starts the game.
    static void Start(GameServer.Server server, string player, params string[] requests)
    {
        TestGame.Send(server, "t", "{\"CMDG\":\"member\",\"CMD\":\"SignUp\",\"m_id\":\"" + player + "\"}");
        foreach (string r in requests)
        {
            // Each request string is a JSON fragment placed after the CMDG member, so it carries
            // its own CMD and fields.
            TestGame.Send(server, "t", "{\"CMDG\":\"illustrator\"," + r + "}");
        }
        EncryptedPlayerPrefs.SetString("userId", player);
        Assert.True(TestGame.Start(player));
    }

    static JSONObject Record(GameServer.Server server, int idx)
    {
        // The condition is never true, so RunUntil always runs the full second.
        TestGame.RunUntil(() => false, 1f);
        JSONArray list = TestGame.Send(server, "t", "{\"CMDG\":\"illustrator\",\"CMD\":\"IlluList\"}")["IlluList"].Array;
        for (int i = 0; i < list.Length; i++)
        {
            // i_idx is compared as a string, so idx is formatted with ToString.
            if (list[i].Obj["i_idx"].Str == idx.ToString())
            {
                return list[i].Obj;
            }
        }
        return null;
    }

    [Fact]
    public void IllustTypeMarksTheSlotOfTheKeyOnceSendsItAndOpensTheTap()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Start(server, "il1");
            IllustInit ill = GameManager.gm.illust_init;
            // "equipment_fur" marks userData6 slot 19 and opens the illustration as a tap in
            // popup_Tap_LIST, with the get effect, an active reward button and 2 reward points.
            GameManager.gm.IllustType("equipment_fur", true);
            Assert.Equal("1", db.DictionaryGetData("userData6", 19));
            Assert.Contains(ill.gameObject, GameManager.popup_Tap_LIST);
            Assert.Equal("illust_19", ill.spr_illust.spriteName);
            Assert.True(ill.eff_get.activeSelf && ill.bt_reward.gameObject.activeSelf);
            Assert.Equal(2, ill.bt_reward.ill_rwd_point);

            db.DictionarySetData("userData5", 19, "3");
            // Calling it again leaves the preset count of 3 in userData5 slot 19 unchanged.
            GameManager.gm.IllustType("equipment_fur", true);
            Assert.Equal("3", db.DictionaryGetData("userData5", 19));

            // "familyEver5_3" marks the key found at IllustratorClass.fEver5_dKey[3]. That key
            // shows sprite illust_118, and its server record has i_num 1.
            GameManager.gm.IllustType("familyEver5_3");
            Assert.Equal("1", db.DictionaryGetData("userData6", IllustratorClass.fEver5_dKey[3]));
            // With these arguments the illustration opens in popupLIST instead of the tap list,
            // and the get effect stays off.
            GameManager.gm.IllustTapOpen(IllustratorClass.fEver5_dKey[3], false, true);
            Assert.Contains(ill.gameObject, GameManager.popupLIST);
            Assert.Equal("illust_118", ill.spr_illust.spriteName);
            Assert.False(ill.eff_get.activeSelf);
            Assert.Equal("1", Record(server, 19)["i_receive"].Str);
            Assert.Equal("1", Record(server, 118)["i_num"].Str);
            // The close button hides the illustration and removes it from both popup lists.
            TestGame.Tap("Button_illust_close");
            Assert.False(ill.gameObject.activeSelf || GameManager.popupLIST.Contains(ill.gameObject) || GameManager.popup_Tap_LIST.Contains(ill.gameObject));
        }
    }

    [Fact]
    public void RewardAddsThePointsMarksOrResetsTheSlotAndSendsIt()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            // The server holds illustration 3 with i_num 10 before the start, so Intro restores a
            // count of 10 for it.
            Start(server, "il2", "\"CMD\":\"IlluInsert\",\"i_idx\":\"3\",\"i_num\":\"10\",\"i_receive\":\"0\",\"i_relic\":\"0\"");
            IllustInit ill = GameManager.gm.illust_init;
            db.DictionarySetData("userData0", 1, "5");
            GameManager.gm.IllustType("equipment_fur", true);
            // The reward adds 2 points (5 to 7) and marks userData15 slot 19 as received. It also
            // hides the button and sends i_relic 1 and the new total to the server as member
            // data1.
            ill.bt_reward.gameObject.SendMessage("OnClick", null);
            Assert.Equal("7", db.DictionaryGetData("userData0", 1));
            Assert.Equal("1", db.DictionaryGetData("userData15", 19));
            Assert.False(ill.bt_reward.gameObject.activeSelf);
            // The labels show the reward "+2", the point total 7 and 1 of 152 illustrations
            // complete.
            Assert.Equal("+2|7|1/152", ill.lab_reward.text + "|" + ill.lab_point.text + "|" + ill.lab_complete.text);
            Assert.Equal("1", Record(server, 19)["i_relic"].Str);
            Assert.Equal("7", TestGame.Send(server, "t", "{\"CMDG\":\"member\",\"CMD\":\"Login\",\"m_id\":\"il2\"}")["MemberInfo"].Obj["data1"].Str);

            // A count of 10 (illust_get_cnt, restored at Intro) gives rating × 10, starts counting again and deletes the record.
            GameManager.gm.IllustTapOpen(3, false, true);
            ill.bt_reward.gameObject.SendMessage("OnClick", null);
            // The count of 10 adds 10 points (7 to 17), so illustration 3's rating is 1. Its slots
            // in userData5 and userData15 go back to "0".
            Assert.Equal("17", db.DictionaryGetData("userData0", 1));
            Assert.Equal("0", db.DictionaryGetData("userData5", 3));
            Assert.Equal("0", db.DictionaryGetData("userData15", 3));
            Assert.Null(Record(server, 3));
        }
    }

    [Fact]
    public void ASecondPlayerOnTheDeviceDoesNotGetTheFirstPlayersSave()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Start(server, "ilA");
            GameManager.gm.IllustType("equipment_fur", true);
            GameManager.gm.illust_init.bt_reward.gameObject.SendMessage("OnClick", null);
            GPGServiceDataManager.OnlyPrefsSave(0);
            // Item 7 of DayDungeonItem is given a count of 9 and saved, so the second player can
            // be checked for it too.
            db.gInfoValue.DayDungeonItem["DayDungeonItem"].Obj["Item"].Array[7].Obj["i_cnt"] = "9";
            GPGServiceDataManager.DayDungeonItemClaSave();
            // The engine loop is reset before the second start, so nothing from the first player's
            // session is still running.
            EngineLoop.Reset();
            Assert.True(TestGame.Start("ilB"));
            // The points, the unlock mark and the received mark of the first player all read "0"
            // for the second player.
            Assert.Equal("0|0|0", db.DictionaryGetData("userData0", 1) + "|" + db.DictionaryGetData("userData6", 19) + "|" + db.DictionaryGetData("userData15", 19));
            Assert.Equal("0", db.gInfoValue.DayDungeonItem["DayDungeonItem"].Obj["Item"].Array[7].Obj["i_cnt"].Str);
        }
    }

    [Fact]
    public void IntroRestoresTheServersIllustrationsIntoTheSave()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            // The server record is inserted and then updated to i_relic 1 before the start, so
            // Intro restores it with all three marks set.
            Start(server, "il3", "\"CMD\":\"IlluInsert\",\"i_idx\":\"20\",\"i_num\":\"1\",\"i_receive\":\"1\",\"i_relic\":\"0\"",
                "\"CMD\":\"IlluUpdate\",\"i_idx\":\"20\",\"i_relic\":\"1\"");
            Assert.Equal("1|1|1", db.DictionaryGetData("userData5", 20) + "|" + db.DictionaryGetData("userData6", 20) + "|" + db.DictionaryGetData("userData15", 20));
            // Exactly one entry lands in IllustratorList, the one the server holds.
            Assert.Single(IllustratorList.getInstance().GetIllustratorList());
        }
    }
}
