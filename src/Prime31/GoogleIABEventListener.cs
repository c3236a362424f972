using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

namespace Prime31
{
    // The game's listener of the billing events, live while its object is enabled (InAppMng enables
    // it): a purchase keeps its token and signature and enables the object carrying InappPaySender2,
    // which completes it with the server; a failure logs the payload's state and closes loading; the
    // inventory query fills qInventory for InAppMng.
    public class GoogleIABEventListener : MonoBehaviour
    {
        public static string nowId;
        public static GameObject InappPaySenderObject;
        public static string purToken;
        public static string purSnt;
        public static string[] qInventory;
        public static bool qInventoryBool;

        void OnEnable()
        {
            GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
            GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
            GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        }

        void OnDisable()
        {
            GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
            GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
            GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        }

        void purchaseSucceededEvent(GooglePurchase purchase)
        {
            purToken = purchase.purchaseToken;
            purSnt = purchase.signature;
            NGUITools.SetActive(InappPaySenderObject, true);
        }

        // State 2: the store refused the purchase of the issued payload.
        void purchaseFailedEvent(string error)
        {
            Debug.Log("purchaseFailedEvent " + nowId + " : " + error);
            NetworkManager.Instance.InappPayLogSender(NetworkManager.mPayLoad, 2);
            GameManager.gm.LoadingClose();
        }

        void queryInventorySucceededEvent(List<GooglePurchase> purchases)
        {
            qInventory = purchases.ConvertAll(p => p.productId).ToArray();
            qInventoryBool = true;
        }
    }
}
