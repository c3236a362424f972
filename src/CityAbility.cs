using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class CityAbility
{
    public static CityAbility getInstance() { throw new System.NotImplementedException(); }
    public JSONArray CityData;
    public bool FreeProducedCity(int cCity) { throw new System.NotImplementedException(); }
    public object[] CityBuildingExistence(int cCity) { throw new System.NotImplementedException(); }
    public void DataRefresh(int cCity, int cIdx) { throw new System.NotImplementedException(); }
}
