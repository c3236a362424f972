using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class CityMng : MonoBehaviour
{
    public int mNowCityFloor;
    public void CityFreeProducPush(int freeItem) { throw new System.NotImplementedException(); }
    public void BottomCityCreateProgressStop() { throw new System.NotImplementedException(); }
    public void MapCityCreateProgressStop(int cIdx) { throw new System.NotImplementedException(); }
    public void BrilatorAnimation(string name) { throw new System.NotImplementedException(); }
}
