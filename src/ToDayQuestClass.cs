/*
 * Keeps two static JSON arrays, null until something assigns them, and one method that passes a
 * fixed reward to the game info value's PSD_Save.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public static class ToDayQuestClass
{
    public static JSONArray j_ToDayQuest;
    public static JSONArray json_today_quest;
    // The daily quest's Facebook share pays 20 potions.
    public static void DayQuestFBShareReward()
    {
        GameDatabase.GetInstance().gInfoValue.PSD_Save(20, 0, 0, 0, true, true);
    }
}
