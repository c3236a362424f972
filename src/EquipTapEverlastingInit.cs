using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class EquipTapEverlastingInit
{
    public void EquipTapEverlastingRefresh() { throw new System.NotImplementedException(); }
    public void EverlastringCount() { throw new System.NotImplementedException(); }
}
