using System.Collections.Generic;
using Boomlagoon.JSON;

// 도시 데이터: the player's buildings from the server's city list.
public class CityAbility
{
    static CityAbility instance;
    public static CityAbility getInstance()
    {
        if (instance == null) { instance = new CityAbility(); }
        return instance;
    }

    // Entries (strings): c_idx floor, c_city building type 1–12 (0 none), c_level, c_build_time
    // (-1 not building, else the build's end time), c_time (end of the free production).
    public JSONArray CityData;

    // What CityBuildingExistence reports per building type, kept until DataRefresh renews it or a
    // new city list arrives.
    Dictionary<int, object[]> existence = new Dictionary<int, object[]>();
    JSONArray existenceOf;

    // The potion workshop (2), stone quarry (3) and gem mine (4) make their item for free.
    public bool FreeProducedCity(int cCity)
    {
        return cCity >= 2 && cCity <= 4;
    }

    // [0] built, [1] floor, [2] level, [3] item (the type), [4] count (the level), [5] build time
    // left (an upgrading building makes one less), [6] production end time; null without data.
    public object[] CityBuildingExistence(int cCity)
    {
        if (CityData == null) { return null; }
        if (existenceOf != CityData)
        {
            existence.Clear();
            existenceOf = CityData;
        }
        if (!existence.ContainsKey(cCity)) { DataRefresh(cCity, -1); }
        return existence[cCity];
    }

    // Renews the building's entry (on floor cIdx, or any floor when -1) after its data changed.
    public void DataRefresh(int cCity, int cIdx)
    {
        object[] info = { false, 0, 0, cCity, 0, 0L, 0L };
        for (int i = 0; CityData != null && i < CityData.Length; i++)
        {
            JSONObject c = CityData[i].Obj;
            if (int.Parse(c["c_city"].Str) == cCity && (cIdx < 0 || int.Parse(c["c_idx"].Str) == cIdx))
            {
                long build = long.Parse(c["c_build_time"].Str);
                long left = build - NetworkManager.Instance.mSvTime;
                info = new object[] { true, int.Parse(c["c_idx"].Str), int.Parse(c["c_level"].Str), cCity, int.Parse(c["c_level"].Str),
                    left > 0 ? left : 0L, c["c_time"].Str == string.Empty ? 0L : long.Parse(c["c_time"].Str) };
                break;
            }
        }
        existence[cCity] = info;
    }
}
