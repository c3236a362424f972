// Stand-in for the Tnk offerwall SDK: calls are logged.
using UnityEngine;

namespace TnkAd
{
    public class EventHandler : MonoBehaviour
    {
        public static string stationsName;
    }

    public class Plugin
    {
        static Plugin instance;
        string user;

        public static Plugin Instance { get { return instance ?? (instance = new Plugin()); } }
        public void initInstance() { Debug.Log("Tnk: init"); }
        public void setUserName(string userName) { user = userName; }
        public void showVideoCloseButton(bool visible) { Debug.Log("Tnk: video close button " + visible); }
        /// <summary>
        /// No offerwall opens and no events reach the handler object, unlike the SDK, which shows
        /// its ad-list popup.
        /// </summary>
        public void popupAdList(string title, string handlerName) { Debug.Log("Tnk: ad list " + title + " for " + user + ", handler " + handlerName); }
    }
}
