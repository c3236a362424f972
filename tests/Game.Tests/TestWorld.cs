using System;
using System.IO;
using UnityEngine;

// A fresh world for a test: the engine reset, a new data folder, the prefs keys as GPGSMng sets
// them, an empty save, fresh tables and local data.
static class TestWorld
{
    public static string New()
    {
        EngineLoop.Reset();
        if (Social.localUser.authenticated)
        {
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();
        }
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        EncryptedPlayerPrefs.keys = new[] { "KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5" };
        GameManager.popupLIST.Clear();
        GameManager.popup_Tap_LIST.Clear();
        GameDatabase.GetInstance().gInfoValue = new GameInfoValue();
        GameDatabase.GetInstance().LoadDataBase();
        typeof(CsvData).GetField("eData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, new CsvData.ed());
        return dir;
    }

    public static NetworkManager Network()
    {
        return new GameObject("NetworkManager").AddComponent<NetworkManager>();
    }
}
