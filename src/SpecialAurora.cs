using Boomlagoon.JSON;

// The player's special auroras as the server lists them: a_idx (the aurora_sp row), a_level.
public static class SpecialAurora
{
    public static JSONArray json_special_aurora = new JSONArray();

    // The special aurora a_idx, null when the player has none.
    public static JSONObject GetSpecialAurora(int idx)
    {
        for (int i = 0; i < json_special_aurora.Length; i++)
        {
            if (json_special_aurora[i].Obj["a_idx"].Str == idx.ToString())
            {
                return json_special_aurora[i].Obj;
            }
        }
        return null;
    }
}
