using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class AttackDamageAction
{
    public void DamageTweenScale(int type) { throw new System.NotImplementedException(); }
}
