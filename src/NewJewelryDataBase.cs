/*
 * Two static JSON arrays shared across the game; each stays null until something assigns it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public static class NewJewelryDataBase
{
    public static JSONArray nJewelryData;
    public static JSONArray nJewelryData_Sword;
}
