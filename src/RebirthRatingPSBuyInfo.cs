/*
 * Sets up one row of the rebirth-rating purchase list. type 0, 1 or 2 picks the item key, display
 * name and reward count for the row index. The labels show the count and the row's rating text.
 * The buy button's tag and payload depend first on a 100-diamond check. When the player's capped
 * rating is below the row index, the button is then switched to an error tag and the background
 * changes.
 */
using UnityEngine;

public class RebirthRatingPSBuyInfo : cUIScrollListBase
{
	[SerializeField] private UISprite	uisprite_iCon;
	[SerializeField] private UILabel	uilabel_rating;
	[SerializeField] private UILabel	uilabel_count;
	[SerializeField] private ButtonMng	btn_buy;
	[SerializeField]	private	UISprite uisprite_diaBg;

	public void SetData (int idx, int type , int rbt_rating)
	{
		string titleName = string.Empty;
		string iconNameTxt = string.Empty;
		// An unknown type leaves empty names and a count of -1.
		int rewardCount =  -1;

		switch (type)
		{
		case 0: titleName = "potion";
			iconNameTxt = GameDatabase.EtcStringLoad("etc_string", 14);
			rewardCount = InAppData.GetInstance().RebirthRatingPotionCount(idx);
			break;
		case 1: titleName = "ston";
			iconNameTxt = GameDatabase.EtcStringLoad("etc_string", 15);
			rewardCount =	InAppData.GetInstance().RebirthRatingStonCount(idx);
			break;
		case 2: titleName = "h_ston";
			iconNameTxt = GameDatabase.EtcStringLoad("etc_string", 392);
			rewardCount = InAppData.GetInstance().RebirthRatingHStonCount(idx);
			break;
		}

		// Capping at 10 keeps juven_rt lookups within 0–10 and unlocks all 11 rows at top rating.
		if (rbt_rating >= 10)
			rbt_rating = 10;

		uisprite_iCon.spriteName = titleName;
		uisprite_iCon.MakePixelPerfect();

		// 보상 확인
		GameManager.StringBuilderRemove ();
		string itemCount = GameManager.sb.Append (iconNameTxt).Append (" x").Append (rewardCount).ToString ();
		uilabel_count.text = itemCount;

		// 획득
		string title = GameDatabase.EtcStringLoad ("etc_string", 408);
		string buyRating = GameDatabase.GetInstance ().gInfoValue.GetTxtFileData ("juven_rt") [idx];

		GameManager.StringBuilderRemove();
		uilabel_rating.text = GameManager.sb.Append(title).Append(buyRating).ToString();

		// 버튼 바인딩 체크용 다이아량
		int diamond_check = GameDatabase.GetInstance ().gInfoValue.DiamondAll ();

		// 버튼 다이아 상점보다 내가 높은 경우
		if (diamond_check >= 100)
		{
			btn_buy.etcString = iconNameTxt;	// 아이템 명

			GameManager.StringBuilderRemove ();
			// For example, type 0 gives the key "rebirth_rt_buy_potion".
			string itemKeyStr = GameManager.sb.Append ("rebirth_rt_buy_").Append (titleName).ToString ();

			btn_buy.etcString2 = itemKeyStr;		// 아이템 Key
			btn_buy.etcNumber = rewardCount;
			btn_buy.etcNumber2 = idx;				// 코드 번호

			btn_buy.bt = ButtonTag.DiaUsePshs_buy_noti;
		} else {
			btn_buy.bt = ButtonTag.DiaUseNoDia;
		}


		// This runs after the diamond check and overrides its tag and strings. For example, rating
		// 3 locks rows 4 to 10, and their error shows juven_rt[3] against the row's own rating.
		if (rbt_rating < idx)
		{
			string txtData = GameDatabase.GetInstance().gInfoValue.GetTxtFileData( "juven_rt") [rbt_rating];

			            // 아이템 명
			btn_buy.etcString = txtData;
			            // 아이템 Key
			btn_buy.etcString2 = buyRating;

			btn_buy.bt = ButtonTag.DiaUseRebirthErr;

			// 에러 메세지 처리.
			uisprite_diaBg.spriteName = "main-copy_61";
		} else
			uisprite_diaBg.spriteName = "main3_07";

	}


}
