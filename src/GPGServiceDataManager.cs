using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public static class GPGServiceDataManager
{
    public static void OnlyPrefabSave(int type) { throw new System.NotImplementedException(); }
    public static object mUserSaveDataNumber;
    public static object mUserLoadDataNumber;
    public static void DayDungeonItemClaSave() { throw new System.NotImplementedException(); }
    public static bool CheckLogin() { throw new System.NotImplementedException(); }
    public static void LoadFromCloud() { throw new System.NotImplementedException(); }
}
