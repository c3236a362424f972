/*
 * Dresses an avatar preview from one ranking JSON entry. data22 (max damage) picks a head sprite
 * tier. data0 (sword level) picks the sword sprite, atlas and scale. Each slot then takes a
 * costume index from the "costume" array if one is present. Without that array, the slot takes a
 * level-derived index from "member_skill". Otherwise it uses a default look.
 */
using UnityEngine;
using Boomlagoon.JSON;

public class RankPlayerEquipment : MonoBehaviour
{
	public	Animation		pAni;

	[SerializeField] private UISprite	pHead;
	[SerializeField] private UISprite[] equip_hat;
	[SerializeField] private UISprite[] equip_armor;
	[SerializeField] private UISprite[] equip_gloves;
	[SerializeField] private UISprite[] equip_shoes;
	[SerializeField] private UISprite	equip_sword;
	[SerializeField] private Transform swordParent;
	[SerializeField] private UISprite[]	hand_r = new UISprite[2];

	public void PlayerInfo(JSONObject _obj)
	{
		// 보관함 정보
		JSONArray costume_array = new JSONArray ();
		// costume_array is set to null when the key is missing; that switches on the member_skill
		// fallback below.
		if (_obj.ContainsKey ("costume"))
			costume_array = _obj ["costume"].Array;
		else
			costume_array = null;

		// 무기 레벨
		int swordLevel = 1;
		// data0 must exist; a null Str keeps level 1, and other text goes through int.Parse.
		string danData = _obj ["data0"].Str;
		if (danData == null)
			swordLevel = 1;
		else
			swordLevel = int.Parse (danData);

		// Slots 0 to 3 hold hat, armor, gloves and shoes for c_type 1 to 4; 0 means no costume.
		int[] costumeInfo = new int[4];

		//신규처리 부활스킬
		int hatIdx = -1;
		//신규처리 깜짝스킬
		int armorIdx = -1;
		int glovesIdx = -1;
		int shoesIdx = -1;

		//사용자 개인에 대한 머리 이미지 교체 처리.
		if (_obj.ContainsKey ("data22"))
		{
			int defaultHero = 12;
			int damage = int.Parse (_obj ["data22"].Str);	//분석요소 - 최대 공격력.
			int step = 0;

			// Damage 100 falls in 90–159, so step is 3 and the head becomes head_8. Damage 4580 or
			// more gives step 10, which is head_1.
			if (damage < 30)
				step = 0;
			else if (damage >= 30 && damage < 50)
				step = 1;
			else if (damage >= 50 && damage < 90)
				step = 2;
			else if (damage >= 90 && damage < 160)
				step = 3;
			else if (damage >= 160 && damage < 280)
				step = 4;
			else if (damage >= 280 && damage < 490)
				step = 5;
			else if (damage >= 490 && damage < 860)
				step = 6;
			else if (damage >= 860 && damage < 1500)
				step = 7;
			else if (damage >= 1500 && damage < 2620)
				step = 8;
			else if (damage >= 2620 && damage < 4580)
				step = 9;
			else if (damage == 4580)
				step = 10; // 10 단계 완료처리.
			else if (damage > 4580)
				step = 10; // 10 단계 완료처리.

			//단계에 따른 영웅 이미지 조정.
			if (step == 0)
			{
				// Step 0 splits once more: below 10 gives head_12, and 10 to 29 gives head_11.
				if (damage < 10)	//기본영웅.
					defaultHero = 12;
				else
					defaultHero = 11;	//이거 이하로 갈수없다.
			} else
				defaultHero = 11 - step;

			GameManager.StringBuilderRemove();
			pHead.spriteName = GameManager.sb.Append("head_").Append(defaultHero).ToString(); 
		}


		if (costume_array != null)
		{
			// 보관함
			for (int i = 0; i < costume_array.Length; i++)
			{
				int c_type = int.Parse (costume_array [i].Obj ["c_type"].Str);
				int c_idx = int.Parse (costume_array [i].Obj ["c_idx"].Str);

				// c_type must be 1 to 4 to fit costumeInfo. A later entry with the same c_type
				// overwrites an earlier one.
				if (c_idx > 0)
					costumeInfo [c_type - 1] = c_idx;
			}
		} else {
			if (_obj.ContainsKey("member_skill"))
			{
				// 이렇다할 장비를 안차고 있을때 - 레벨에 따라 지급해줌
				JSONObject skill_obj = _obj ["member_skill"].Obj;
				int hatLv = int.Parse (skill_obj["data0"].Str);

				// Hat level 0 keeps hatIdx at -1. Level 10 gives (int)(1 + 12.9) = 13, and level
				// 20 gives 14.
				if (hatLv != 0)
					hatIdx = (int)(int.Parse (skill_obj["data0"].Str) * 0.1f + 13 - 0.1f);
				// The cast truncates toward zero, so level 0 gives (int)(-0.1) = 0, not -1; level
				// 25 gives (int)2.4 = 2.
				armorIdx = (int)(int.Parse (skill_obj["data1"].Str) * 0.1f - 0.1f);
				glovesIdx = (int)(int.Parse (skill_obj["data2"].Str) * 0.1f - 0.1f);
				shoesIdx = (int)(int.Parse (skill_obj["data3"].Str) * 0.1f - 0.1f);
			}
		}

		//출력
		// 5. 무기 적용
		int swordLv = GameDatabase.GetInstance().SsSwordLvAtlasLv (swordLevel);
		GameManager.StringBuilderRemove();
		equip_sword.spriteName = GameManager.sb.Append("sword_").Append(swordLv).ToString(); 

		// 무기의 에벨에 따라 장착하는 캐릭터의 사이즈 변경.
		if (swordLevel > 130)
		{
			// Only levels above 130 get full scale; lower levels shrink the sword parent to 0.6.
			swordParent.localScale = new Vector3 (1,1,1);
		} else
			swordParent.localScale = new Vector3 (0.6f,0.6f,0.6f);

		//3-1 의상, 모자
		//모자가 있다면
		if(costumeInfo[0] > 0)
		{
			GameManager.StringBuilderRemove();
			// The costume head index is shifted down by one; the level-derived hatIdx is used as
			// is.
			equip_hat[0].spriteName = GameManager.sb.Append("cost_head_").Append(costumeInfo[0] -1).ToString();
		} else if (hatIdx != -1) {
			GameManager.StringBuilderRemove();
			equip_hat[0].spriteName = GameManager.sb.Append("cost_head_").Append(hatIdx).ToString();
		}
		else
		{
			equip_hat[0].spriteName = "No";
		}

		//3-2 갑옷(refNum), 의상
		if(costumeInfo[1] > 0)
		{
			GameManager.StringBuilderRemove();
			// The armor body uses index − 1 and the left and right parts use the index itself; the
			// armorIdx branch keeps the same offset with armorIdx and armorIdx + 1.
			equip_armor[0].spriteName = GameManager.sb.Append("cost_armor_").Append(costumeInfo[1] -1).ToString();
			GameManager.StringBuilderRemove();
			equip_armor[1].spriteName = GameManager.sb.Append("cost_armor_l_").Append(costumeInfo[1]).ToString();
			GameManager.StringBuilderRemove();
			equip_armor[2].spriteName = GameManager.sb.Append("cost_armor_r_").Append(costumeInfo[1]).ToString();
		} else if (armorIdx != -1) {
			GameManager.StringBuilderRemove();
			equip_armor[0].spriteName = GameManager.sb.Append("cost_armor_").Append(armorIdx).ToString();
			GameManager.StringBuilderRemove();
			equip_armor[1].spriteName = GameManager.sb.Append("cost_armor_l_").Append(armorIdx+1).ToString();
			GameManager.StringBuilderRemove();
			equip_armor[2].spriteName = GameManager.sb.Append("cost_armor_r_").Append(armorIdx+1).ToString();
		}
		else
		{
			for(int i = 0; i < equip_armor.Length; i ++)
			{
				equip_armor[i].spriteName = "No";
			}
		}

		//3-3 장갑(refNum), 의상
		if(costumeInfo[2] > 0)
		{
			GameManager.StringBuilderRemove();
			// The glove costume index is used directly, while the level-derived glovesIdx is
			// shifted up by one.
			equip_gloves[0].spriteName = GameManager.sb.Append("cost_gloves_hl_").Append(costumeInfo[2]).ToString();
			GameManager.StringBuilderRemove();
			equip_gloves[1].spriteName = GameManager.sb.Append("cost_gloves_uhl_").Append(costumeInfo[2]).ToString();
			GameManager.StringBuilderRemove();
			equip_gloves[2].spriteName = GameManager.sb.Append("cost_gloves_hr_").Append(costumeInfo[2]).ToString();
			GameManager.StringBuilderRemove();
			equip_gloves[3].spriteName = GameManager.sb.Append("cost_gloves_uhr_").Append(costumeInfo[2]).ToString();
		} else if (glovesIdx != -1) {
			GameManager.StringBuilderRemove();
			equip_gloves[0].spriteName = GameManager.sb.Append("cost_gloves_hl_").Append(glovesIdx + 1).ToString();
			GameManager.StringBuilderRemove();
			equip_gloves[1].spriteName = GameManager.sb.Append("cost_gloves_uhl_").Append(glovesIdx + 1).ToString();
			GameManager.StringBuilderRemove();
			equip_gloves[2].spriteName = GameManager.sb.Append("cost_gloves_hr_").Append(glovesIdx + 1).ToString();
			GameManager.StringBuilderRemove();
			equip_gloves[3].spriteName = GameManager.sb.Append("cost_gloves_uhr_").Append(glovesIdx + 1).ToString();
		}
		else
		{
			for(int i = 0; i < equip_gloves.Length; i++)
			{
				equip_gloves[i].spriteName = "No";
			}
		}

		//3-4 신발(refNum, 의상)
		if(costumeInfo[3] > 0)
		{
			GameManager.StringBuilderRemove();
			// Slots 0 and 2 share the "cost_shoes_f_" name; only slots 1 and 3 differ by side.
			equip_shoes[0].spriteName = GameManager.sb.Append("cost_shoes_f_").Append(costumeInfo[3]).ToString();
			GameManager.StringBuilderRemove();
			equip_shoes[1].spriteName = GameManager.sb.Append("cost_shoes_ufl_").Append(costumeInfo[3]).ToString();
			GameManager.StringBuilderRemove();
			equip_shoes[2].spriteName = GameManager.sb.Append("cost_shoes_f_").Append(costumeInfo[3]).ToString();
			GameManager.StringBuilderRemove();
			equip_shoes[3].spriteName = GameManager.sb.Append("cost_shoes_ufr_").Append(costumeInfo[3]).ToString();
		} else if (shoesIdx != -1) {
			GameManager.StringBuilderRemove();
			equip_shoes[0].spriteName = GameManager.sb.Append("cost_shoes_f_").Append(shoesIdx + 1).ToString();
			GameManager.StringBuilderRemove();
			equip_shoes[1].spriteName = GameManager.sb.Append("cost_shoes_ufl_").Append(shoesIdx + 1).ToString();
			GameManager.StringBuilderRemove();
			equip_shoes[2].spriteName = GameManager.sb.Append("cost_shoes_f_").Append(shoesIdx + 1).ToString();
			GameManager.StringBuilderRemove();
			equip_shoes[3].spriteName = GameManager.sb.Append("cost_shoes_ufr_").Append(shoesIdx + 1).ToString();
		}
		else
		{
			// Default look when neither a costume nor a level-derived index exists.
			equip_shoes[0].spriteName = "f";
			equip_shoes[1].spriteName = "r_l_1";

			equip_shoes[2].spriteName = "f";
			equip_shoes[3].spriteName = "l_l_1";
		}

		// The two branches cover every level: 100 and below use the 1–100 atlas, and 101 and up
		// use the 101–130 atlas. hand_r is switched with the sword.
		if(swordLv <= 100)
		{
			if (equip_sword != null)
				equip_sword.atlas = GameManager.gm.atlas_sword_1_100;
			if (hand_r[0] != null)
				hand_r[0].atlas = GameManager.gm.atlas_sword_1_100;
			if (hand_r[1] != null)
				hand_r[1].atlas = GameManager.gm.atlas_sword_1_100;
		}
		else if(swordLv >= 101)
		{
			if (equip_sword != null)
				equip_sword.atlas = GameManager.gm.atlas_sword_101_130;
			if (hand_r[0] != null)
				hand_r[0].atlas = GameManager.gm.atlas_sword_101_130;
			if (hand_r[1] != null)
				hand_r[1].atlas = GameManager.gm.atlas_sword_101_130;
		}

		// The sword is shown again on every call, whatever SwordHiding left earlier.
		equip_sword.alpha = 1f;
	}

	public void SwordHiding()
	{
		// The toggle acts only when alpha is exactly 0 or 1; any other alpha is left unchanged.
		if (equip_sword.alpha == 0f)
			equip_sword.alpha = 1f;
		else if (equip_sword.alpha == 1f)
			equip_sword.alpha = 0f;
	}

}
