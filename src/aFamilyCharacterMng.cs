using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class aFamilyCharacterMng
{
    public void FieldFamilySetting() { throw new System.NotImplementedException(); }
}
