using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// A family member on the field: its slot (1–6), f_idx, money level and ever level.
public class FamilyMng
{
    public int slot;
    public int f_idx;
    public int f_level;
    public int f_p_level;

    public FamilyMng(int[] s)
    {
        slot = s[0];
        f_idx = s[1];
        f_level = s[2];
        f_p_level = s[3];
    }
}
