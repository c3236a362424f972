/*
 * Starts Google Play billing, restores three owned products and consumes a fixed list of products
 * at startup. Start initialises GoogleIAB, enables the event listener object, queries inventory
 * for the three finger products and consumes the rest. The listener later fills
 * GoogleIABEventListener.qInventory and sets qInventoryBool. Update polls that flag and runs
 * queryInventoryInAppCheck once, which reapplies each owned product through
 * GameManager.gm.purchaseSucceededSetData with the mode "check".
 */
using UnityEngine;
using Prime31;

namespace Prime31
{
	public class InAppMng : MonoBehaviour
	{
        static InAppMng m_Instance = null;
        /// <summary>
        /// Creates the shared instance on the first call and returns the same one afterwards;
        /// nothing else assigns m_Instance.
        /// </summary>
        public static InAppMng GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new InAppMng();
            }
            return m_Instance;
        }

		public GameObject GoogleIABEventListenerObject;

		void Start()
		{
			// Replace the below value with your key.

			string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
			GoogleIAB.init( key );
            // Activated before any query is sent, and activated again after the consume call.
            NGUITools.SetActive(GoogleIABEventListenerObject, true);

            // Only these three IDs are queried as owned products, and they are the only ones
            // queryInventoryInAppCheck reapplies.
            string[] queryIAP1 = new string[] {"com.mobs.sword_magicfinger1", "com.mobs.sword_mindfinger", "com.mobs.sword_angelfinger" };
            GoogleIAB.queryInventory(queryIAP1);

            string[] check_iap = new string[]{"com.mobs.sword_potion200", "com.mobs.sword_potion440", "com.mobs.sword_potion660", "com.mobs.sword_potion1320",
                "com.mobs.sword_ston100", "com.mobs.sword_ston220", "com.mobs.sword_ston330", "com.mobs.sword_ston660", "com.mobs.sword_ston2500", "com.mobs.sword_ston6600",
                "com.mobs.sword_high1ston110", "com.mobs.sword_high1ston330", "com.mobs.sword_high1ston1100",
                "com.mobs.sword_startpackage",
                "com.mobs.sword_bossdungeonkey_1", "com.mobs.sword_10bombs_5", "com.mobs.sword_commitmentfruit_5", "com.mobs.sword_mechanicfinger_1",
                "com.mobs.sword_bossdungeonkey_5", "com.mobs.sword_10bombs_11", "com.mobs.sword_commitmentfruit_11", "com.mobs.sword_mechanicfinger_6",
                "com.mobs.sword_bossdungeonkey_10", "com.mobs.sword_10bombs_22", "com.mobs.sword_commitmentfruit_22", "com.mobs.sword_mechanicfinger_12",
                "com.mobs.sword_middlepackage",
                "com.mobs.beginnerset00", "com.mobs.beginnerset1", "com.mobs.beginnerset2", "com.mobs.beginnerset3", "com.mobs.beginnerpack",
                "com.mobs.sword_weekblessing", "com.mobs.sword_mountblessing",
                "com.mobs.sword_fmytk_p_set",
                "com.mobs.sword_jewelryboxpackage",
                "com.mobs.sword_angelfinger","com.mobs.sword_mi_mat_box", "com.mobs.sword_startpackage2", "com.mobs.sword_mi_dia_box",
                "com.mobs.sword_diamond22", "com.mobs.sword_diamond110","com.mobs.sword_diamond220","com.mobs.sword_diamond1100", "com.mobs.sword_diamond2200",
                "com.mobs.sword_diamond4400", "com.mobs.sword_emergency_dia250", "com.mobs.sword_mechanicfinger"
            };
            // Every ID in this list is sent for consumption at each start, which lets these
            // products be bought again.
            GoogleIAB.consumeProducts(check_iap);
            NGUITools.SetActive(GoogleIABEventListenerObject, true);
        }

        /// <summary>
        /// Only starts the purchase flow for the given product ID and returns no result.
        /// </summary>
        public static void ProductPurchased(string prodName)
        {
            Debug.Log("prodName :" + prodName);
            GoogleIAB.purchaseProduct(prodName);
        }

        public static void queryInventoryInAppCheck()
        {
            // Logs the full inventory first; the second pass acts on it.
            for (int i = 0; i < GoogleIABEventListener.qInventory.Length; i++)
            {
                Debug.Log("[" + i + "] ->> " + GoogleIABEventListener.qInventory[i]);
            }

            Debug.LogWarning(" #### GoogleIABEventListener.qInventory.Count :" + GoogleIABEventListener.qInventory.Length);
            for (int i = 0; i < GoogleIABEventListener.qInventory.Length; i++)
            {
                Debug.LogWarning(" #### GoogleIABEventListener.qInventory[" + i + "] ->> " + GoogleIABEventListener.qInventory[i]);
                Debug.LogWarning(" #### GameManager.gm :" + GameManager.gm);
                // Inventory entries other than the three finger products are ignored, and each
                // match is passed on with the mode string "check".
                switch (GoogleIABEventListener.qInventory[i])
                {
                    case "com.mobs.sword_magicfinger1":
                        Debug.Log("----- 1 -- sword_magicfinger1");
                        GameManager.gm.purchaseSucceededSetData("com.mobs.sword_magicfinger1", "check");
                        Debug.Log("----- 2 -- sword_magicfinger1");
                        break;
                    case "com.mobs.sword_mindfinger":
                        Debug.Log("----- 1 -- sword_mindfinger");
                        GameManager.gm.purchaseSucceededSetData("com.mobs.sword_mindfinger", "check");
                        Debug.Log("----- 2 -- sword_mindfinger");
                        break;
                    case "com.mobs.sword_angelfinger":
                        Debug.Log("----- 1 -- sword_angelfinger");
                        GameManager.gm.purchaseSucceededSetData("com.mobs.sword_angelfinger", "check");
                        Debug.Log("----- 2 -- sword_angelfinger");
                        break;
                }

            }
            // Marks the restore as done; without it, Update would rerun this pass every frame
            // while qInventoryBool stays true.
            checkEnd = true;
        }

        /// <summary>
        /// Static, so all instances share it, and it is never cleared here, which limits the
        /// restore to one run.
        /// </summary>
        static bool checkEnd = false;
        void Update()
        {
            // Polls each frame until the listener reports the inventory, then triggers the
            // one-time restore.
            if (GoogleIABEventListener.qInventoryBool && checkEnd == false)
            {
                queryInventoryInAppCheck();
            }
        }
    }
}
