// Stand-in for Prime31's Google in-app billing plugin: GoogleIAB answers through GoogleIABManager's events.
// It is unpaid: nothing is owned and every purchase fails. Only tests may set testPaid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace Prime31
{
    public class GoogleIAB
    {
        // Set only by tests: purchases succeed and stay owned until consumed.
        public static bool testPaid;

        static string key;
        /// <summary>
        /// Owned purchases live only in this static map, so they are gone when the process ends,
        /// while Google Play keeps unconsumed purchases on the player's account.
        /// </summary>
        static readonly Dictionary<string, GooglePurchase> owned = new Dictionary<string, GooglePurchase>();

        public static void init(string publicKey)
        {
            key = string.IsNullOrEmpty(publicKey) ? null : publicKey;
            Debug.Log("GoogleIAB: init");
            GoogleIABManager.BillingSetUp(key == null ? "no public key" : null);
        }

        public static void queryInventory(string[] skus)
        {
            Debug.Log("GoogleIAB: queryInventory " + string.Join(",", skus));
            if (key == null) { GoogleIABManager.InventoryQueried(null, "billing not initialized"); return; }
            GoogleIABManager.InventoryQueried(owned.Values.Where(p => skus.Contains(p.productId)).ToList(), null);
        }

        public static void consumeProducts(string[] skus)
        {
            foreach (string sku in skus) consumeProduct(sku);
        }

        public static void consumeProduct(string sku)
        {
            GooglePurchase p;
            owned.Remove(sku, out p);
            GoogleIABManager.Consumed(p, p == null ? "item not owned: " + sku : null);
        }

        public static void purchaseProduct(string sku)
        {
            Debug.Log("GoogleIAB: purchaseProduct " + sku);
            string error = key == null ? "billing not initialized" : !testPaid ? "purchase of " + sku + " failed: not paid" : owned.ContainsKey(sku) ? "item already owned: " + sku : null;
            if (error != null) { GoogleIABManager.Purchased(null, error); return; }
            string token = Guid.NewGuid().ToString("N");
            // This signature is a SHA-256 hash of the public key and token, not the RSA signature
            // that Google Play makes and the public key verifies.
            GooglePurchase bought = new GooglePurchase { productId = sku, purchaseToken = token, signature = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(key + token))) };
            owned[sku] = bought;
            GoogleIABManager.Purchased(bought, null);
        }
    }

    // A purchase as the store reports it.
    public class GooglePurchase
    {
        public string productId;
        public string purchaseToken;
        public string signature;
    }

    // Prime31's event source for GoogleIAB's answers (raised at once, on the caller's frame).
    public class GoogleIABManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<List<GooglePurchase>> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<string> purchaseFailedEvent;
        public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void BillingSetUp(string error) { if (error == null) billingSupportedEvent?.Invoke(); else billingNotSupportedEvent?.Invoke(error); }
        internal static void InventoryQueried(List<GooglePurchase> found, string error) { if (error == null) queryInventorySucceededEvent?.Invoke(found); else queryInventoryFailedEvent?.Invoke(error); }
        internal static void Purchased(GooglePurchase p, string error) { if (error == null) purchaseSucceededEvent?.Invoke(p); else purchaseFailedEvent?.Invoke(error); }
        internal static void Consumed(GooglePurchase p, string error) { if (error == null) consumePurchaseSucceededEvent?.Invoke(p); else consumePurchaseFailedEvent?.Invoke(error); }
    }
}
