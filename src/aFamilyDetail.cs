using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class aFamilyDetail : MonoBehaviour
{
    public void SetData(int idx) { throw new System.NotImplementedException(); }
}
