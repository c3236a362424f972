/*
 * Fills one ranking row from a JSON entry. It shows the best score in meters and a localized name
 * line with the 1-based rank. It picks an outline sprite for the top five rows. It then hands the
 * entry to RankPlayerEquipment and loops its idle animation. Clicking the row toggles the preview
 * sword.
 */
using UnityEngine;
using Boomlagoon.JSON;

public class Rank1_Info : cUIScrollListBase
{
	[SerializeField] private UILabel rank_score;
	[SerializeField] private UILabel rank_name;

	[SerializeField] private RankPlayerEquipment	rpEquipment;

	[SerializeField] private UISprite rank_line;

	private	int	m_idx;

	public void SetData (int idx, JSONObject _obj)
	{
		// int.Parse throws if m_idx is not an integer string.
		m_idx = int.Parse(_obj["m_idx"].Str);

		GameManager.StringBuilderRemove();
		rank_score.text = GameManager.sb.Append("BEST : ").Append(_obj["r_score"].Str).Append("meter").ToString();

		string str_miName = _obj["mi_name"].Str;
		string etc539 = GameDatabase.EtcStringLoad("etc_string", 539);
		string[] st = { (idx + 1).ToString(), str_miName };
		rank_name.text = GameDatabase.GetInstance().StringChangeInput(etc539, st);

		// Rows 0 to 4 map to illust_outline6 down to illust_outline2. Row 4, where check is 2,
		// gets width 601; rows 5 and later get no outline.
		int check = 6 - idx;
		if (check > 1)
		{
			GameManager.StringBuilderRemove();
			rank_line.spriteName = GameManager.sb.Append("illust_outline").Append(check).ToString();
			if (check == 2)
				rank_line.width = 601;
			else
				rank_line.width = 615;
		}
		else
			rank_line.spriteName = "No";

		// 플레이어 장비 초기설정
		rpEquipment.PlayerInfo (_obj);
		rpEquipment.pAni.Play ("idle");
		// Setting the wrap mode makes the idle clip repeat instead of stopping after one play.
		rpEquipment.pAni ["idle"].wrapMode = WrapMode.Loop;
	}

	private void OnClick()
	{
		rpEquipment.SwordHiding ();
	}
}
