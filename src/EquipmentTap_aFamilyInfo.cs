using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class EquipmentTap_aFamilyInfo : MonoBehaviour
{
    public void SetData(int idx) { throw new System.NotImplementedException(); }
    public void SetDataRefresh() { throw new System.NotImplementedException(); }
}
