using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class JewelryInit
{
    public GameObject Eff_InvenExpend;
    public bool inOutState;
    public void JewelryListRefresh() { throw new System.NotImplementedException(); }
}
