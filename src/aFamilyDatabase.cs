using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public static class aFamilyDatabase
{
    public static Dictionary<int, object[]> dfl_value;
    public static BigInteger FieldFamilyAllDamageStr(string type) { throw new System.NotImplementedException(); }
    public static void DflReset(int f_idx) { throw new System.NotImplementedException(); }
    public static void FmyApplyData(int f_idx) { throw new System.NotImplementedException(); }
    public static void AbilitySetting() { throw new System.NotImplementedException(); }
    public static float ability_idx_2;
    public static float ability_idx_12;
    public static float ability_idx_22;
    public static float ability_idx_31;
    public static float ability_idx_32;
    public static float ability_idx_33;
    public static float ability_idx_34;
}
