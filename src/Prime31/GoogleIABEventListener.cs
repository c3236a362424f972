using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

namespace Prime31
{
    public class GoogleIABEventListener : MonoBehaviour
    {
        public static string nowId;
        public static GameObject InappPaySenderObject;
        public static string purToken;
        public static string purSnt;
        public static string[] qInventory;
        public static bool qInventoryBool;
    }
}
