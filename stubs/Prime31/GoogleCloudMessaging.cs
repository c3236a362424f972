// Stand-in for Prime31's Google Cloud Messaging push plugin.
using System;
using UnityEngine;

namespace Prime31
{
    public class GoogleCloudMessaging
    {
        public static void register(string gcmSenderId)
        {
            Debug.Log("GoogleCloudMessaging: register " + gcmSenderId);
            // Unlike the real plugin, which gets its registration id from Google's servers, this
            // stub makes one up from the sender id and a random GUID.
            GoogleCloudMessagingManager.Answer(gcmSenderId + ":" + Guid.NewGuid().ToString("N"));
        }

        public static void setPushNotificationDefaultValueForKey(string key, string value)
        {
            Debug.Log("GoogleCloudMessaging: default " + key + " = " + value);
        }
    }

    // The plugin's manager object: the registration arrives on a later frame, as from the device.
    public class GoogleCloudMessagingManager : MonoBehaviour
    {
        public static event Action<string> registrationSucceededEvent;
        string registrationId;

        internal static void Answer(string regId)
        {
            GameObject go = GameObject.Find("GoogleCloudMessagingManager");
            if (go == null)
            {
                go = new GameObject("GoogleCloudMessagingManager");
                go.AddComponent<GoogleCloudMessagingManager>();
                DontDestroyOnLoad(go);
            }
            go.GetComponent<GoogleCloudMessagingManager>().registrationId = regId;
        }

        void Update()
        {
            if (registrationId == null) return;
            string regId = registrationId;
            registrationId = null;
            if (registrationSucceededEvent != null) registrationSucceededEvent(regId);
        }
    }
}
