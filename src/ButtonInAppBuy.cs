/*
 * Handles a purchase button's click by its purchase type: cash products go to the network
 * manager's first in-app pay step, diamond and potion types go to the game manager's buy methods,
 * and the stone type does nothing. Two cash products are first checked against flags on the
 * network manager and show a notice popup instead of buying when their flag is already set.
 */
using UnityEngine;
using System.Collections.Generic;

public class ButtonInAppBuy : MonoBehaviour {

	public string productName = string.Empty;
	public PurchaseTypeTag purcTypeTag;
	public PurchaseInAppTag purcTag;

	private static Dictionary<string, int>   nv;

	void OnClick()
	{
		// A disabled component ignores clicks, so turning it off is enough to block buying.
		if (!enabled)
			return;

		switch ( purcTypeTag )
		{
			case PurchaseTypeTag.Cash :
                switch(productName)
                {
                    case "com.mobs.sword_weekblessing":
                        if (NetworkManager.Instance.m_week_Speed20Item)
                        {
                            GameManager.gm.NotiTextPopUp(437, null, ButtonTag.PopUpCloseNoAction, false, false);
                            return;
                        }
                        break;
                    case "com.mobs.sword_mountblessing":
                        if (NetworkManager.Instance.m_mounth_VideoItem)
                        {
                            GameManager.gm.NotiTextPopUp(438, null, ButtonTag.PopUpCloseNoAction, false, false);
                            return;
                        }
                        break;
                }
			    NetworkManager.Instance.InappPaySender1( 1, 1, productName);		
				break;

			case PurchaseTypeTag.G_Cash_Ston :
				break;

			case PurchaseTypeTag.G_Cash_Dia:
				GameManager.gm.DiamondUseItemBuy(productName, -1);
				break;

			case PurchaseTypeTag.G_Cash_Potion:
				GameManager.gm.PotionItemBuy(productName);
				break;
		}
	}
	
}
