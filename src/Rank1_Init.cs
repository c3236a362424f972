/*
 * Builds the ranking screen. DataStart finds the local player's entry in RankTotalClass.RankList
 * by matching m_idx, then binds every entry to a virtual list of Rank1_Info rows. It shows either
 * the player's score and rank or a not-ranked message, then starts the ticker tween. Update
 * refreshes the countdown text each frame while resetTxt is set. Each time the tween is no longer
 * active and enabled, it picks one of three messages at random and restarts the tween.
 */
using UnityEngine;
using System;
using Boomlagoon.JSON;

public class Rank1_Init : MonoBehaviour
{
	[SerializeField] private UIDraggablePanel2 uid_panel2;

	[SerializeField] private UILabel	myrank;
	[SerializeField] private TweenPosition	text_move;
	[SerializeField] private UILabel	text_move_labe;

	private	bool	resetTxt;
	private	int		now_moveText;
	private	int		max_moveText = 3;

	public void DataStart()
	{
		int my_mIdx = NetworkManager.Instance.u_mIdx;	// 나

		// 나의 순위 검색
		int myRank = 100;
		JSONObject myRank_Obj = null;
		JSONArray rankList = RankTotalClass.RankList;
		// There is no break, so if m_idx appears twice, the last match wins.
		for (int i = 0; i < rankList.Length; i++)
		{
			int m_idx_num = int.Parse(rankList [i].Obj ["m_idx"].Str);
			if (m_idx_num == my_mIdx)
			{
				myRank = i;
				myRank_Obj = rankList [i].Obj;
			}
		}

		// 리스트 초기화
		uid_panel2.Init (rankList.Length, delegate(UIListItem item, int index)
		{
			JSONObject obj = rankList [index].Obj;

			Rank1_Info info = item.Target.GetComponent <Rank1_Info> ();
			info.SetData (index, obj);
		});

		// 나의 랭킹정보
		if (myRank_Obj == null)
			myrank.text = GameDatabase.EtcStringLoad("etc_string", 533).Replace("\\n", "\n");
		else
		{
			string my_score = myRank_Obj ["r_score"].Str;
			string etc532 = GameDatabase.EtcStringLoad("etc_string", 532);
			// The rank is shown 1-based: list position 0 displays as 1.
			string[] st = { my_score, (myRank + 1).ToString() };
			myrank.text = GameDatabase.GetInstance().StringChangeInput(etc532, st).Replace ("\\n", "\n");
		}

		// 종료일
		RankRefreshCountry ();
		text_move.ResetToBeginning();
		text_move.enabled = true;

		uid_panel2.UpdateCurrentPosition();
	}

	private void RankRefreshCountry()
	{
		// Setting resetTxt makes Update call this every frame, keeping the day value current until
		// another message replaces it.
		resetTxt = true;
		string etc543 = GameDatabase.EtcStringLoad("etc_string", 543);
		string[] st = { GameDatabase.GetInstance().gInfoValue.DayOfSundayTime().ToString() };
		text_move_labe.text = GameDatabase.GetInstance().StringChangeInput(etc543, st);
	}

	void Update()
	{
		if (resetTxt == true)
			RankRefreshCountry ();

		// A tween that is not active and enabled is the cue to show the next message.
		if (text_move.isActiveAndEnabled == false)
		{
			// The int Range excludes its upper bound, so txtSelect is 0, 1 or 2.
			int txtSelect = UnityEngine.Random.Range (0, max_moveText);
			switch (txtSelect)
			{
			case 0:
				RankRefreshCountry ();
				break;
			case 1:
				// Clearing resetTxt stops Update from overwriting this fixed message.
				resetTxt = false;
				text_move_labe.text = GameDatabase.EtcStringLoad("etc_string", 544);
				break;
			case 2:
				resetTxt = false;
				text_move_labe.text = GameDatabase.EtcStringLoad("etc_string", 546);
				break;
			}

			now_moveText++;
			text_move.ResetToBeginning();
			text_move.enabled = true;
		}
	}

}
