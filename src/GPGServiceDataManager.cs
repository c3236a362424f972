using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public static class GPGServiceDataManager
{
    // Writes the player's save (userAllData) through EncryptedPlayerPrefs.
    public static void OnlyPrefsSave(int type)
    {
        EncryptedPlayerPrefs.SetString("userAllData", GameDatabase.GetInstance().UserDataToJson().ToString());
    }
    public static object mUserSaveDataNumber;
    public static object mUserLoadDataNumber;
    // Keeps the day-dungeon ingredients through EncryptedPlayerPrefs.
    public static void DayDungeonItemClaSave()
    {
        EncryptedPlayerPrefs.SetString("DayDungeonItem", GameDatabase.GetInstance().gInfoValue.DayDungeonItem.ToString());
    }
    public static bool CheckLogin()
    {
        return Social.localUser.authenticated;
    }

    // Takes the signed-in player's cloud save, when there is one, as the save and loads it.
    public static void LoadFromCloud()
    {
        string cloud = ((GooglePlayGames.PlayGamesPlatform)Social.Active).LoadCloudSave();
        if (cloud != string.Empty)
        {
            EncryptedPlayerPrefs.SetString("userAllData", cloud);
            GameDatabase.GetInstance().LoadDataBase();
        }
    }
}
