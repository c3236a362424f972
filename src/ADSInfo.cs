using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// A free-station row of the shop: its video button shows while a video ad can play.
public class ADSInfo : MonoBehaviour
{
    [SerializeField] GameObject btn_video;

    public void SetData()
    {
        NGUITools.SetActive(btn_video, Singleton<GPGSMng>.GetInstance.uADMng.VideoAdsCheck());
    }
}
