using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class ButtonMng : MonoBehaviour
{
    public ButtonTag bt;
    public string etcString;
    public string etcString2;
    public int etcNumber;
    public int etcNumber2;
}
