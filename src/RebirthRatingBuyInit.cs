/*
 * On each enable, reads the rebirth rating and fills an 11-row list. Each RebirthRatingPSBuyInfo
 * row gets its index, the serialized cType and the rating.
 */
using UnityEngine;

public class RebirthRatingBuyInit : MonoBehaviour
{
	[SerializeField] private UIDraggablePanel2 uiDrag_panel2;
	// 구매 타입
	[SerializeField] private int cType;

	void OnEnable()
	{
		// 환생 등급
		int rbt_rating = GameDatabase.GetInstance().gInfoValue.JuvenInfo(-1)[0];

		// Rows 0 to 10 line up with the rating cap of 10 applied in SetData.
		int listSize = 11;

		uiDrag_panel2.Init(listSize, delegate (UIListItem item, int index) 
		{
			RebirthRatingPSBuyInfo info = item.Target.GetComponent<RebirthRatingPSBuyInfo>();
			info.SetData(index, cType, rbt_rating);
		});
	}

}
