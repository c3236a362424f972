/*
 * Checks the game's server syncing against a test GameServer. Data is seeded through the session
 * "t", then the Intro load chain and NetworkManager's senders are run and the server's lists are
 * read back. List sends a request with CMDG, CMDGSUB and CMD and returns the array stored under
 * the CMD name. Num finds the i_num of an i_idx, or null. The last test stops the server and
 * checks the failure notices in the Game and Intro scenes.
 */
using Boomlagoon.JSON;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game's server requests against the server stand-in, through the Intro load chain and the
// senders of NetworkManager.
public class NetworkTests
{
    static JSONArray List(GameServer.Server server, string cmdg, string sub, string key)
    {
        // The response carries its array under the same name as the CMD it answers.
        return TestGame.Send(server, "t", "{\"CMDG\":\"" + cmdg + "\",\"CMDGSUB\":\"" + sub + "\",\"CMD\":\"" + key + "\"}")[key].Array;
    }

    static string Num(JSONArray list, int idx)
    {
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i].Obj["i_idx"].Str == idx.ToString())
            {
                return list[i].Obj["i_num"].Str;
            }
        }
        return null;
    }

    [Fact]
    public void IntroKeepsTheLargerFieldItemCountsAndInsertsTheMissingSlots()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            TestGame.Send(server, "t", "{\"CMDG\":\"member\",\"CMD\":\"SignUp\",\"m_id\":\"p1\"}");
            TestGame.Send(server, "t", "{\"CMDG\":\"item\",\"CMD\":\"ItemInsert\",\"i_idx\":3,\"i_num\":\"7\"}");
            TestGame.Send(server, "t", "{\"CMDG\":\"item\",\"CMD\":\"ItemInsert\",\"i_idx\":4,\"i_num\":\"2\"}");
            EncryptedPlayerPrefs.SetString("userId", "p1");
            // For slot 3 the device holds 1 and the server 7. For slot 4 the device holds 9 and
            // the server 2.
            EncryptedPlayerPrefs.SetString("userAllData", "{\"userData1\":{\"value\":{}},\"userData6\":{\"value\":{}},\"userData13\":{\"value\":{\"data3\":\"1\",\"data4\":\"9\"}}}");

            Assert.True(TestGame.Start("p1"));
            GameDatabase db = GameDatabase.GetInstance();
            // After Intro, each slot keeps the larger count, 7 and 9. The server's list grows to
            // 26 entries as the missing slots are inserted.
            Assert.Equal("7", db.DictionaryGetData("userData13", 3));
            Assert.Equal("9", db.DictionaryGetData("userData13", 4));
            Assert.Equal(26, List(server, "item", "", "ItemList").Length);
            // The session cookie from the login carries a PHPSESSID value.
            Assert.Contains("PHPSESSID=", (string)NetworkManager.Instance.SessionCookie["Cookie"]);

            NetworkManager.Instance.MkItemInfoUpdateSender();
            TestGame.RunUntil(() => false, 1f);
            // The update sender pushes the device's 9 for slot 4, and the server then holds it in
            // place of 2.
            Assert.Equal("9", Num(List(server, "item", "", "ItemList"), 4));
        }
    }

    [Fact]
    public void IngredientsConsumablesAndMapInfoSyncWithTheServer()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            TestGame.Send(server, "t", "{\"CMDG\":\"member\",\"CMD\":\"SignUp\",\"m_id\":\"p2\"}");
            TestGame.Send(server, "t", "{\"CMDG\":\"item\",\"CMDGSUB\":\"ingredient\",\"CMD\":\"ItemInsert\",\"i_idx\":2,\"i_num\":\"5\"}");
            TestGame.Send(server, "t", "{\"CMDG\":\"item\",\"CMDGSUB\":\"use\",\"CMD\":\"ItemInsert\",\"i_idx\":1,\"i_num\":\"4\"}");
            TestGame.Send(server, "t", "{\"CMDG\":\"aurora\",\"CMD\":\"AuroraSpInsert\",\"a_idx\":\"3\",\"a_level\":\"2\"}");
            // The server is seeded with ingredient 2 at 5, use item 1 at 4, a special aurora of
            // level 2 and map values 3, 2 and 5.
            TestGame.Send(server, "t", "{\"CMDG\":\"member\",\"CMD\":\"MapUpdate\",\"data0\":\"3\",\"data1\":\"2\",\"data2\":\"5\",\"data3\":\"0\",\"data4\":\"0\"}");

            Assert.True(TestGame.Start("p2"));
            GameDatabase db = GameDatabase.GetInstance();
            // The ingredient count lands in DayDungeonItem's item 2, and the use item lands in
            // userData21 slot 1. The server's use list is filled out to 7 entries.
            Assert.Equal("5", db.gInfoValue.DayDungeonItem["DayDungeonItem"].Obj["Item"].Array[2].Obj["i_cnt"].Str);
            Assert.Equal("4", db.DictionaryGetData("userData21", 1));
            Assert.Equal(7, List(server, "item", "use", "ItemList").Length);
            // The map's data0 becomes userData1 slot 0.
            Assert.Equal("3", db.DictionaryGetData("userData1", 0));
            Assert.Equal(345, db.gInfoValue.MapRotateMapNumberAndMeter());
            Assert.Equal("2", SpecialAurora.json_special_aurora[0].Obj["a_level"].Str);

            NetworkManager net = NetworkManager.Instance;
            net.DayItemInsert(2, "6");
            net.ConsumeItemUpdateSender(1, 8);
            db.DictionarySetData("userData1", 0, "4");
            net.MapInfoUpdateSender();
            // The condition is never true, so the run always waits the full second for the three
            // sends to reach the server.
            TestGame.RunUntil(() => false, 1f);
            Assert.Equal("6", Num(List(server, "item", "ingredient", "ItemList"), 2));
            Assert.Equal("8", Num(List(server, "item", "use", "ItemList"), 1));
            Assert.Equal("4", TestGame.Send(server, "t", "{\"CMDG\":\"member\",\"CMD\":\"MapInfo\"}")["MapInfo"].Obj["data0"].Str);

            net.DayItemDeleteSender(2);
            TestGame.RunUntil(() => false, 1f);
            // After the delete sender runs, ingredient 2 is gone from the server's list.
            Assert.Null(Num(List(server, "item", "ingredient", "ItemList"), 2));
        }
    }

    [Fact]
    public void ThreeFailedTriesShowTheNoticeOfTheScene()
    {
        TestWorld.New();
        // The server is not in a using block because the test stops it itself after the start.
        GameServer.Server server = TestGame.Server();
        Assert.True(TestGame.Start("p3"));
        server.Stop();

        NetworkManager.Instance.FieldItemListSender();
        // With the server stopped, the field item request fails, and the Game scene's notice shows
        // etc row 26 with an OK button that quits the app.
        TestGame.RunUntil(() => GameManager.OBJ_Notic.activeSelf, 3f);
        Assert.Equal(GameDatabase.EtcStringLoad("etc_string", 26), GameManager.gm.lab_conf_info.text);
        Assert.Equal(ButtonTag.AppQuit, GameManager.gm.notic_ok_button.bt);
        // The userAllData pref is not empty after the failure.
        Assert.NotEqual(string.Empty, EncryptedPlayerPrefs.GetString("userAllData"));

        SceneManager.LoadSceneAsync("Intro");
        TestGame.RunUntil(() => GameObject.Find("popup_intro_notic(Clone)") != null, 3f);
        GameObject notice = GameObject.Find("popup_intro_notic(Clone)");
        // The Intro notice is hidden first, so becoming active again can only come from the failed
        // login.
        notice.SetActive(false);
        NetworkManager.Instance.LoginSender("p3");
        TestGame.RunUntil(() => notice.activeSelf, 3f);
        // In Intro the failure shows etc row 10, and the no-button also quits the app.
        Assert.Equal(GameDatabase.EtcStringLoad("etc_string", 10), notice.GetComponentInChildren<UILabel>().text);
        Assert.Equal(ButtonTag.AppQuit, ((ButtonMng)GameDatabase.GetInstance().noButton).bt);
    }
}
