using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class ADSInfo : MonoBehaviour
{
    public void SetData() { throw new System.NotImplementedException(); }
}
