using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// Family sets (FamilyClass.json_family_set): a set's ability counts while all its members are on
// the field.
public static class aFamilySetDatabase
{
    public static float LoadSetAbility(int idx)
    {
        JSONObject set = FamilyClass.json_family_set[idx].Obj;
        List<int[]> field = FamilyClass.SetList();
        foreach (string member in set["set_f_idx"].Str.Split(' '))
        {
            if (!field.Exists(slot => slot[1] == int.Parse(member)))
            {
                return 0f;
            }
        }
        return float.Parse(set["set_value"].Str, CultureInfo.InvariantCulture);
    }
}
