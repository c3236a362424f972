using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public static class aFamilySetDatabase
{
    public static float LoadSetAbility(int idx) { throw new System.NotImplementedException(); }
}
