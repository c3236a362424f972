// Stand-in for Prime31's Google Cloud Messaging push plugin.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public class GoogleCloudMessaging
    {
        public static void register(string gcmSenderId) { throw new System.NotImplementedException(); }
        public static void setPushNotificationDefaultValueForKey(string key, string value) { throw new System.NotImplementedException(); }
    }

    public class GoogleCloudMessagingManager : MonoBehaviour
    {
        public static event Action<string> registrationSucceededEvent;
    }
}
