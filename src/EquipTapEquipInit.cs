using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class EquipTapEquipInit
{
    public void EquipTapBottomButton(int idx) { throw new System.NotImplementedException(); }
    public void EquipTapEquipRefresh() { throw new System.NotImplementedException(); }
}
