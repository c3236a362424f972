using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class PlayerEquipment
{
    public void SetEquipmentWear(string eqName) { throw new System.NotImplementedException(); }
}
