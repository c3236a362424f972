using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public static class GPGServiceDataManager
{
    // Writes the player's save (userAllData) through EncryptedPlayerPrefs.
    public static void OnlyPrefabSave(int type)
    {
        EncryptedPlayerPrefs.SetString("userAllData", GameDatabase.GetInstance().UserDataToJson().ToString());
    }
    public static object mUserSaveDataNumber;
    public static object mUserLoadDataNumber;
    // The day-dungeon ingredients are part of the save.
    public static void DayDungeonItemClaSave() { OnlyPrefabSave(0); }
    public static bool CheckLogin() { throw new System.NotImplementedException(); }
    public static void LoadFromCloud() { throw new System.NotImplementedException(); }
}
