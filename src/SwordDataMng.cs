/*
 * Three public boolean flags, each false on construction, which callers set and read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class SwordDataMng
{
    public SwordDataMng() { }
    public bool ItemAttackPowerUpX2;
    public bool ItemAttackPowerUpX5;
    public bool ItemAttackSpdUp;
}
