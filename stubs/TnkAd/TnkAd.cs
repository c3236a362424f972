// Stand-in for the Tnk offerwall SDK.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TnkAd
{
    public class EventHandler : MonoBehaviour
    {
        public static string stationsName;
    }

    public class Plugin
    {
        public static Plugin Instance { get; }
        public void initInstance() { throw new System.NotImplementedException(); }
        public void setUserName(string userName) { throw new System.NotImplementedException(); }
        public void showVideoCloseButton(bool visible) { throw new System.NotImplementedException(); }
        public void popupAdList(string title, string handlerName) { throw new System.NotImplementedException(); }
    }
}
