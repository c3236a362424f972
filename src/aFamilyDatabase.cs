using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// The deployed family's abilities: dfl_value[f_idx] = { ability } a member gives while on the
// field (0 otherwise); ability_idx_<f_idx> are the members whose ability the damage reads.
public static class aFamilyDatabase
{
    public static Dictionary<int, object[]> dfl_value = new Dictionary<int, object[]>();

    // The sum of mFamilyDmg over the deployed members ("equip") or over every owned member.
    public static BigInteger FieldFamilyAllDamage(string type)
    {
        BigInteger all = 0;
        for (int i = 0; i < FamilyClass.json_sv_data_family.Length; i++)
        {
            JSONObject obj = FamilyClass.json_sv_data_family[i].Obj;
            if (type != "equip" || obj["f_use"].Str != "0")
            {
                all += GameDatabase.GetInstance().gInfoValue.mFamilyDmg[int.Parse(obj["f_idx"].Str)];
            }
        }
        return all;
    }

    public static void DflReset(int f_idx) { dfl_value[f_idx] = new object[] { 0f }; }

    // A deployed member's ability: the table's value per ever level, doubled from money level 100.
    public static void FmyApplyData(int f_idx)
    {
        JSONObject obj = FamilyClass.GetFamilyData(f_idx);
        if (obj == null || obj["f_use"].Str == "0")
        {
            return;
        }
        float ab = float.Parse(FamilyClass.FamilyInfo(f_idx)["f_ability"].Str, CultureInfo.InvariantCulture) * int.Parse(obj["f_p_level"].Str);
        dfl_value[f_idx] = new object[] { int.Parse(obj["f_level"].Str) >= 100 ? ab * 2 : ab };
    }

    public static void AbilitySetting()
    {
        for (int i = 0; i < FamilyClass.json_family_info.Length; i++)
        {
            DflReset(i);
            FmyApplyData(i);
        }
        ability_idx_2 = (float)dfl_value[2][0];
        ability_idx_12 = (float)dfl_value[12][0];
        ability_idx_22 = (float)dfl_value[22][0];
        ability_idx_31 = (float)dfl_value[31][0];
        ability_idx_32 = (float)dfl_value[32][0];
        ability_idx_33 = (float)dfl_value[33][0];
        ability_idx_34 = (float)dfl_value[34][0];
    }
    public static float ability_idx_2;
    public static float ability_idx_12;
    public static float ability_idx_22;
    public static float ability_idx_31;
    public static float ability_idx_32;
    public static float ability_idx_33;
    public static float ability_idx_34;
}
