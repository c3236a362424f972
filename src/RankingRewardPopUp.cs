/*
 * Shows a ranking reward popup: the rank goes into etc_string 573 and the battle coin count
 * appears as "x<n>".
 */
using UnityEngine;
using Boomlagoon.JSON;

public class RankingRewardPopUp : MonoBehaviour
{
	[SerializeField] private UILabel	lab_rank;
	[SerializeField] private UILabel	lab_rwd_cnt;
	[SerializeField] private UISprite	lab_rank_out_line;

	public void SetData(JSONObject obj = null)
	{
		Debug.Log ("rank obj : " + obj);

		int rank = int.Parse (obj ["rank"].Str);

		string[] st = { rank.ToString() };
		lab_rank.text = GameDatabase.GetInstance ().StringChangeInput (GameDatabase.EtcStringLoad ("etc_string", 573), st);

		// The coin count is read as a JSON number and truncated to int, while rank is parsed from
		// a string.
		int coinCount = (int)obj ["battle_coin"].Number;
		GameManager.StringBuilderRemove ();
		lab_rwd_cnt.text = GameManager.sb.Append ("x").Append (coinCount).ToString ();
	}

}
