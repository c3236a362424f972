using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class JewelryButtonMng : MonoBehaviour
{
    // The jewelry bag's expand button (Button_InvenExpend of its popup).
    void OnClick()
    {
        GameManager.gm.JewelryTapOpenExpendStart(GameManager.gm.obj_Jewelry_Extend);
    }
}
