using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class CityButtonMng : MonoBehaviour
{
    public int city_idx;
    public int cIdx;
    public int cCity;
    public int cLevel;
}
