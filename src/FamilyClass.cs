/*
 * Keeps the player's family records in shared static state and derives what is built on them:
 * money levels with BigInteger upgrade prices, promotion levels driven by draw counts, six battle
 * slots, raffle prices and raffle picks. Records in json_sv_data_family store f_idx, f_level,
 * f_p_level, f_use and f_count as strings, which are parsed on every read. SetEverLevelExp must
 * run before prices or promotion counts are read, since it fills ever_up_count, rfl_prc and
 * moneyUpPrice. SettingSlot builds f_field_slot from the records, BoolSetField then toggles single
 * families in and out, and money levels are saved under aFamily_money_lv plus f_idx.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;

public static class FamilyClass
{
	public static JSONArray json_sv_data_family = new JSONArray();
	/// <summary>
	/// Maps slot keys 1 to 6 to {slot key, f_idx, f_level, f_p_level}; an all-zero array marks an
	/// empty slot.
	/// </summary>
	public static Dictionary<int,int[]> f_field_slot = new Dictionary<int, int[]>();
    /// <summary>
    /// Turns a loop position into a slot key. Loops that walk f_field_slot.Count index into this
    /// array, so the dictionary must hold no more than these six keys.
    /// </summary>
    public static int[] slot_fKey ={
                1,
                2,
                3,
                4,
                5,
                6
                };
    /// <summary>
    /// Draws needed for each promotion step, indexed [rating 0-4, step 0-9], and filled by
    /// SetEverLevelExp.
    /// </summary>
    public static int[,] ever_up_count = new int[5, 10];
    /// <summary>
    /// Per-rating exponents stored as strings. SetEverLevelExp advances ele_exp_ever_1 in place by
    /// ele_exp_ever_2 at each step, so it ends ten steps further on.
    /// </summary>
    public static string[] ele_exp_ever_1 = new string[5];
    public static string[] ele_exp_ever_2 = new string[5];
    /// <summary>
    /// Raffle price tiers, 401 entries after RafflePricePS, each round(e^x) with x starting at
    /// rfl_p_exp_1 and rising by rfl_p_exp_2: 3 gives 20, and 3.0262 gives 21.
    /// </summary>
    public static List<int> rfl_prc = new List<int>();
    public static float rfl_p_exp_1 = 3;
    public static float rfl_p_exp_2 = 0.0262f; // 적용값 = 구하고자하는 금액의 지수
    /// <summary>
    /// Money upgrade price per level; the price for level n sits at index n-1, filled from the
    /// f_prc resource.
    /// </summary>
    public static ScottGarland.BigInteger[] moneyUpPrice = new ScottGarland.BigInteger[201];
    /// <summary>
    /// Caps the raffle count when Raffle1_prc picks a price tier; 4000 lands on rfl_prc[399].
    /// </summary>
    public static int rf1_max = 4000;
    /// <summary>
    /// At 1500 raffles and above, the shop type switches to h1_ston and the second price is divided
    /// by rfl_chng_hs_2.
    /// </summary>
    public static int rfl_chng_hs_1 = 1500;
    public static int rfl_chng_hs_2 = 15;

	public static JSONArray json_family_set = new JSONArray();
	public static JSONArray json_family_info = new JSONArray();

    /// <summary>
    /// Family ids offered by raffles for each rating; NewFamilyRaffle chooses one of these arrays
    /// by rating 0 to 4.
    /// </summary>
    static int[] f_idx_ratingC = { 0,1,2,3,4,5,6,7,8,9,10,11, };
    static int[] f_idx_ratingB = { 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, };
    static int[] f_idx_ratingA = { 22, 23, 24, 25, 26, 27, 28, };
    static int[] f_idx_ratingS = { 29, 30, 31, 32, 33, };
    static int[] f_idx_ratingSS = { 34, 35, 36, };

    /// <summary>
    /// Linear search by f_idx that returns the matching record, or null when none matches.
    /// </summary>
    public static JSONObject GetFamilyData(int gf_idx)
	{
		for(int i=0;i<json_sv_data_family.Length;i++){
			int f_idx = int.Parse(json_sv_data_family[i].Obj["f_idx"].Str);
			if(f_idx == gf_idx){
				return json_sv_data_family[i].Obj;
			}
		}
        return null;
	}
    /// <summary>
    /// Same search as GetFamilyData, but returns the array position or -1. UpMoneyLevel and
    /// BoolSetField take that position.
    /// </summary>
    public static int GetFIDX_ReturnIdx(int getf_idx)
	{
		for(int i=0;i<json_sv_data_family.Length;i++){
			int f_idx = int.Parse(json_sv_data_family[i].Obj["f_idx"].Str);
			if(f_idx == getf_idx){
				return i;
			}
		}
        return -1;
	}

	/// <summary>
	/// indx is an array position, not an f_idx. With uType one, the current level's price is
	/// charged before the increment, so going from 5 to 6 costs mUpPrice(5), which is
	/// moneyUpPrice[4]; the new level is then saved and family damage recalculated. Any other uType
	/// only raises the level in memory and leaves saving to MoneyLevelCla_SaveAll.
	/// </summary>
	public static void UpMoneyLevel(int indx, int fIdx, string uType = "one"){
		JSONObject obj = json_sv_data_family[indx].Obj;
		int f_level = int.Parse(obj["f_level"].Str);
        if (uType == "one") {
            ScottGarland.BigInteger mp = mUpPrice(f_level);
            GameManager.gm.CalculationMoneySave(mp.ToString(), -1, false, false);
        }

        f_level = 1 + f_level;
        // Caps the level at 200. A record already at 200 still pays mUpPrice(200) under uType one
        // and stays at 200.
        if (f_level >= 200) { f_level = 200;}
        json_sv_data_family[indx].Obj["f_level"] = f_level.ToString();
        if (uType == "one")
        {
            int ff_idx = int.Parse(obj["f_idx"].Str);
            GameManager.StringBuilderRemove();
            string str = GameManager.sb.Append("aFamily_money_lv").Append(ff_idx).ToString();
            EncryptedPlayerPrefs.SetInt(str, f_level);
            GameDatabase.GetInstance().gInfoValue.SettingFamilyDamage();
        }
    }

	/// <summary>
	/// Writes every record's current f_level to EncryptedPlayerPrefs, the save step for level-ups
	/// made with a uType other than one.
	/// </summary>
	public static void MoneyLevelCla_SaveAll(){
		int length = json_sv_data_family.Length;
		for(int i=0;i<length;i++){
			int f_idx = int.Parse(json_sv_data_family[i].Obj["f_idx"].Str);
			int f_level = int.Parse(json_sv_data_family[i].Obj["f_level"].Str);
			GameManager.StringBuilderRemove();
			string str = GameManager.sb.Append("aFamily_money_lv").Append(f_idx).ToString();
			EncryptedPlayerPrefs.SetInt(str, f_level);
		}
	}
	/// <summary>
	/// Sets every money level back to 1 in memory and in storage, leaving f_p_level untouched, then
	/// resets base abilities and recalculates family damage.
	/// </summary>
	public static void Rebirth_F_levelReset(){
		for(int i=0;i<json_sv_data_family.Length;i++){
			json_sv_data_family[i].Obj["f_level"] = "1";
			int f_idx = int.Parse(json_sv_data_family[i].Obj["f_idx"].Str);
			{
				GameManager.StringBuilderRemove();
				string str = GameManager.sb.Append("aFamily_money_lv").Append(f_idx).ToString();
				EncryptedPlayerPrefs.SetInt(str, 1);
			}
		}
		//패밀리 기본 스텟 다시 설정함.
		aFamilyDatabase.AbilitySetting();
		GameDatabase.GetInstance().gInfoValue.SettingFamilyDamage();
	}

	/// <summary>
	/// Attack interval: 2.8 minus 0.1 per rating, 0.005 per level, and 0.05 per level of the first
	/// relic (its level times 10 times 0.005). Rating 2, level 100 and relic level 1 give 2.8 - 0.2
	/// - 0.5 - 0.05 = 2.05. No lower bound is applied.
	/// </summary>
	public static float FmyAttackSpeed(int f_rating, int f_level){

		// 레벨업에 따른 시간 단축
		float attack_speed = 2.8f - (f_rating*0.1f);
        // 유물세트시 스킬쿨타임 감소
        int r_set_1st = GameDatabase.GetInstance().rDataReturn.mRelicsLevel[0] * 10;

        float speed = attack_speed - ((f_level * 0.005f) + (r_set_1st * 0.005f));
        return speed;
	}

    /// <summary>
    /// Returns the slot arrays that hold a family (f_idx not zero) in slot order 1 to 6. These are
    /// the same arrays stored in f_field_slot, so changing them changes the slots. The list is
    /// empty until SettingSlot has run.
    /// </summary>
    public static List<int[]> SetList()
    {
        List<int[]> f_set_current = new List<int[]>();
        for (int i = 0; i < f_field_slot.Count; i++)
        {
            int sKey = slot_fKey[i];
            int[] r = f_field_slot[sKey];
            if (r[1] != 0)
            {
                f_set_current.Add(r);
            }
        }
        return f_set_current;
    }
    
    public static void SettingSlot()
    {
        // Creates the six empty slots only once; later calls keep the dictionary and only
        // overwrite slots.
        if (f_field_slot.Count == 0)
        {
            for (int i = 1; i <= 6; i++)
            {
                f_field_slot.Add(i, new int[4]);
            }
        }

        // Records with f_use 0 or with no f_use stay out. No slot is cleared here, and when two
        // records name the same slot the later one wins. ContainsKey drops any f_use outside 1 to
        // 6.
        for (int i = 0; i < json_sv_data_family.Length; i++)
        {
            if (json_sv_data_family[i].Obj.ContainsKey("f_use"))
            {
                int f_use = int.Parse(json_sv_data_family[i].Obj["f_use"].Str);
                if (f_use != 0)
                {
                    int f_idx = int.Parse(json_sv_data_family[i].Obj["f_idx"].Str);
                    int f_level = int.Parse(json_sv_data_family[i].Obj["f_level"].Str);
                    int f_p_level = int.Parse(json_sv_data_family[i].Obj["f_p_level"].Str);
                    int[] f_set = { f_use, f_idx, f_level, f_p_level };
                    if(f_field_slot.ContainsKey(f_use))
                        f_field_slot[f_use] = f_set;
                }
            }
        }
	}

	// 0=삭제, 1=진입
	public static bool[] BoolSetField(int idx)
	{
		int[] key = slot_fKey;
		// If the family at position idx already sits in a slot, that slot is emptied, f_use
		// becomes 0 and the first flag is set. Otherwise the first empty slot in key order takes
		// it, f_use becomes that key and the second flag is set. With all six slots full and the
		// family absent, both flags stay false and nothing is sent.
		bool[] slot_result = { false, false };
        for (int i = 0; i < f_field_slot.Count; i++)
        {
            int sKey = key[i];
            int[] r = f_field_slot[sKey];
            int slot_key = r[0];
            if (slot_key != 0)
            {
                int f_idx = r[1];
                int f_iKey = int.Parse(json_sv_data_family[idx].Obj["f_idx"].Str);
                if (f_idx == f_iKey)
                {
                    f_field_slot[sKey] = new int[4];
                    slot_result[0] = true;
                    break;
                }
            }
        }

		if(slot_result[0]){
			json_sv_data_family[idx].Obj["f_use"] = "0";

		}else{
			for(int i=0;i<f_field_slot.Count;i++){
                int sKey = key[i];
                int[] r = f_field_slot[sKey];
                int slot_key = r[0];
                int f_idx = r[1];
                if (f_idx == 0 && slot_key == 0)
                {
                    int f_iKey = int.Parse(json_sv_data_family[idx].Obj["f_idx"].Str);
                    int f_level = int.Parse(json_sv_data_family[idx].Obj["f_level"].Str);
                    int f_p_level = int.Parse(json_sv_data_family[idx].Obj["f_p_level"].Str);
                    int[] f_set = { sKey, f_iKey, f_level, f_p_level };
                    f_field_slot[sKey] = f_set;
					json_sv_data_family[idx].Obj["f_use"] = sKey.ToString();
					slot_result[1] = true;
					break;
				}
			}
		}
		// Only a real change reaches NetworkManager, carrying the record's updated f_use.
		if(slot_result[0]||slot_result[1]){
			int f_idx = int.Parse(json_sv_data_family[idx].Obj["f_idx"].Str);
			int f_p_level = int.Parse(json_sv_data_family[idx].Obj["f_p_level"].Str);
			int f_count = int.Parse(json_sv_data_family[idx].Obj["f_count"].Str);
			int f_use = int.Parse(json_sv_data_family[idx].Obj["f_use"].Str);
            NetworkManager.Instance.aFamilyUpdateSender(f_idx, f_p_level, f_count, f_use);
		}
		return slot_result;
	}

    // 패밀리 레벨업 비용 만들기
    public static void SetEverLevelExp()
    {
        // For each rating, step k needs trunc(e^x) draws, and x then grows by that rating's step;
        // an exponent of 2 gives 7. Raffle prices and money prices are built afterwards, so this
        // is the single setup call.
        for (int i = 0; i < 5; i++)
        {
            for (int k = 0; k < 10; k++)
            {
                ever_up_count[i, k] = (int)System.Math.Truncate(Mathf.Exp(float.Parse(ele_exp_ever_1[i])));
                ele_exp_ever_1[i] = (float.Parse(ele_exp_ever_1[i]) + float.Parse(ele_exp_ever_2[i])).ToString();
            }
        }
        //뽑기비용 구하기
        RafflePricePS();
        LevelUpPriceExp();
    }

    //뽑기 비용 병
    // 이 함수는 한번만 실행.
    static void RafflePricePS()
    {
        // Appends 401 prices and advances rfl_p_exp_1 as it goes, so a second call would append
        // 401 more starting from the advanced exponent.
        for (int i = 0; i <= 400; i++)
        {
            int price = (int)Mathf.Round(Mathf.Exp(rfl_p_exp_1));
            rfl_prc.Add(price);
            rfl_p_exp_1 += rfl_p_exp_2;
        }
    }

    /// <summary>
    /// The level must be 1 to 201; level 0 falls below index 0.
    /// </summary>
    public static ScottGarland.BigInteger mUpPrice(int f_level){ return moneyUpPrice[f_level - 1]; }
    static void LevelUpPriceExp()
    {
		// Reads the bundled f_prc text asset, decodes its f_prc field and splits it on commas, one
		// price per level. More than 201 values would overrun moneyUpPrice.
		TextAsset textAsset = (TextAsset)Resources.Load("f_prc", typeof(TextAsset));
		JSONObject obj = JSONObject.Parse(textAsset.text);
		string[] mStrArr = GameDatabase.DecodeString(obj["f_prc"].Str).Split(',');
		for(int i=0;i<mStrArr.Length;i++){
			moneyUpPrice[i] = GameDatabase.GameDatabaseConvertBigIntegerMoney(mStrArr[i]);
		}
    }

    // 뽑기에 사용할 Shop 반환
    public static string Raffle_StonType()
    {
        int rfl_count = NetworkManager.Instance.mi_f_raffle1;
        // Uses the same mi_f_raffle1 count and 1500 threshold as Raffle1_prc, so the shop type and
        // the price change together.
        if (rfl_count >= rfl_chng_hs_1) { return "h1_ston"; }
        return "ston";
    }

    // 뽑기 비용 반환.
    public static int[] Raffle1_prc()
    {
        // Returns {price, second price}. The tier is the first i from 1 with count <= i*10, priced
        // at rfl_prc[i-1]: a count of 25 fails 10 and 20 and passes 30, giving rfl_prc[2], while
        // counts 0 to 10 use rfl_prc[0]. Null comes back only when no tier is found, as happens
        // before RafflePricePS has filled rfl_prc.
        int[] prices = new int[2];

        int rfl_count = NetworkManager.Instance.mi_f_raffle1;
        if(rfl_count >= rf1_max){rfl_count = rf1_max;}

        for (int i = 1; i < rfl_prc.Count; i++)
        {
            int i_1 = i-1;
            if (rfl_count <= i*10)
            {
                prices[0] = rfl_prc[i_1];
                if (rfl_count < rfl_chng_hs_1)
                    prices[1] = (int)Mathf.Round(rfl_prc[i_1] / 2);
                else if (rfl_count >= rfl_chng_hs_1)
                    prices[1] = (int)(Mathf.Round(rfl_prc[i_1] / rfl_chng_hs_2) / 2);

                return prices;
            }
        }
        return null;
    }

    public static int Raffle2_prc()
    {
        // The second raffle price is stored encoded and decoded on each call.
        return int.Parse(GameDatabase.DecodeShakeString("=ATN"));
    }


    // 레벨업 진행 될때마다 각 레이팅 별 필요 뽑기 갯수가 늘어난다.
    // Idx 1 = 현재 요구 수치 / 2 = 필요한 총 뽑기 갯수
    public static int[] aNowCountState(JSONObject sv_data_obj, JSONObject cl_data_obj)
    {
        // f_p_level must be at least 1, since step f_p_level-1 is read, and 10 or more returns
        // null. Draws spent on finished steps are subtracted from f_count: at level 3 with f_count
        // 20 and step needs of 5 and 8, the first element is 7 and the second is the need of step
        // index 2.
        int[] haveState = new int[2];
        int hLvl = int.Parse(sv_data_obj["f_p_level"].Str);
        int fCountMath = int.Parse(sv_data_obj["f_count"].Str);
        int rating = int.Parse(cl_data_obj["f_rating"].Str);
        if (hLvl >= 10)
        {
            return null;
        }
        for (int i = 1; i < 10; i++)
        {
            if (i < hLvl)
            {
                fCountMath -= ever_up_count[rating, i-1];
            }else
            {
                break;
            }
        }
        haveState[0] = fCountMath;
        haveState[1] = ever_up_count[rating, hLvl-1];
        return haveState;
    }

	// 해상 f_idx 가지고 있는 수치 즉, g_level 반환
    public static int GetEverLevel(int f_idx)
	{
		// Returns f_p_level capped at 10, writing the cap back into the record when it was
		// exceeded; returns -1 when no record has this f_idx.
		for(int i=0;i<json_sv_data_family.Length;i++){
            int indx = int.Parse(json_sv_data_family[i].Obj["f_idx"].Str);
			if(indx == f_idx){
                int f_level = int.Parse(json_sv_data_family[i].Obj["f_p_level"].Str);
                int gF_max = 10;
                if (f_level >= gF_max)
                {
                    json_sv_data_family[i].Obj["f_p_level"] = gF_max.ToString();
                    return gF_max;
                }
                return f_level;
			}
		}
        return -1;
	}
    // 해상 f_idx 가지고 있는 수치 즉, g_level 반환
    public static int GetMoneyLevel(int f_idx)
    {
        // Same pattern for f_level, with a cap of 200.
        for (int i = 0; i < json_sv_data_family.Length; i++)
        {
            int indx = int.Parse(json_sv_data_family[i].Obj["f_idx"].Str);
            if (indx == f_idx)
            {
                int f_level = int.Parse(json_sv_data_family[i].Obj["f_level"].Str);
                int gF_max = 200;
                if (f_level >= gF_max)
                {
                    json_sv_data_family[i].Obj["f_level"] = gF_max.ToString();
                    return gF_max;
                }
                return f_level;
            }
        }
        return -1;
    }

    public static JSONObject FamilyInfo(int f_idx)
    {
        // Static description of a family, matched on info_f_idx, or null.
        for (int i = 0; i < json_family_info.Length; i++)
        {
            int indx = int.Parse(json_family_info[i].Obj["info_f_idx"].Str);
            if (indx == f_idx)
            {
                return json_family_info[i].Obj;
            }
        }
        return null;
    }

    public static string FamilyRatingAbphabet(int number)
    { string str = "C";
        // Ratings 0 to 4 map to C, B, A, S and SS; any other number falls back to C.
        switch(number)
        {
            case 0:
                {
                    str = "C";
                    break;
                }
            case 1:
                {
                    str = "B";
                    break;
                }
            case 2:
                {
                    str = "A";
                    break;
                }
            case 3:
                {
                    str = "S";
                    break;
                }
            case 4:
                {
                    str = "SS";
                    break;
                }
            default:
                {
                    str = "C";
                    break;
                }
        }
        return str; 
    }

    public static List<int> RaffleResultList(int raff_startRating)
    {
        // Makes four picks. Each roll chooses one of four consecutive ratings from
        // raff_startRating by checking three decoded thresholds in order. If that rating has
        // nothing to give, the other three are tried in ascending order. Failed picks stay as
        // -100, but when all four fail the list comes back empty.
        List<int> pick_list = new List<int>();
        for (int i = 0; i < 4; i++)
        {
            int a = int.Parse(GameDatabase.DecodeShakeString("==AM"));
            int b = int.Parse(GameDatabase.DecodeShakeString("wATM"));
            // Random.Range with ints excludes the upper bound b.
            int roll = UnityEngine.Random.Range(a, b);
            List<int> indxList = new List<int>();
            for (int j = raff_startRating; j < raff_startRating + 4; j++)
            {
                indxList.Add(j);
            }
            int lidx = indxList[0];
            if (roll < (int.Parse(GameDatabase.DecodeShakeString("=UTN"))))
            { lidx = indxList[0]; }
            else if (roll < (int.Parse(GameDatabase.DecodeShakeString("=UDO"))))
            { lidx = indxList[1]; }
            else if (roll < (int.Parse(GameDatabase.DecodeShakeString("=UTO")))) { lidx = indxList[2]; }
            else { lidx = indxList[3]; }
            
            int result = RaffleResult(lidx);
            if (result == -100)
            {
                // The fallback ratings skip the one already tried.
                List<int> indx4List = new List<int>();
                for (int j = raff_startRating; j < raff_startRating + 4; j++)
                {
                    if(lidx!=j)
                    indx4List.Add(j);
                }
                while (indx4List.Count > 0)
                {
                    int indxInst = indx4List[0];
                    result = RaffleResult(indxInst);
                    indx4List.RemoveAt(0);
                    if (result != -100) { break; }
                }

            }
            pick_list.Add(result);
        }

        bool[] result_bool = { true, true, true, true };
        for(int i=0;i<pick_list.Count;i++)
        {
            if(pick_list[i] == -100){ result_bool[i] = false; }
        }
        if (!result_bool[0] && !result_bool[1] && !result_bool[2] && !result_bool[3])
        { pick_list.Clear(); }

        return pick_list;
    }

    static int RaffleResult(int rating)
    {  // 해당 rating 의 정보 리스트 가져옴
        // Picks uniformly among the candidates for one rating, or returns -100 when none remain or
        // the rating is outside 0 to 4.
        List<int[]> g_list = RaffleRatingResult(rating);
        List<int> mf_pick = NewFamilyRaffle(g_list, rating);
        List<int> pick_list = new List<int>();
        if (mf_pick != null)
        {
            for (int j = 0; j < mf_pick.Count; j++)
            {
                pick_list.Add(mf_pick[j]);
            }
        }

        if (pick_list.Count > 0)
        {
            return pick_list[UnityEngine.Random.Range(0, pick_list.Count)];
        }
        return -100;
    }

    static List<int> NewFamilyRaffle(List<int[]> temp_c_list, int rating)
    {
        // Every id in the rating's table is a candidate unless the player owns it at f_p_level 10
        // or more; ids the player does not own stay in. Ratings other than 0 to 4 return null.
        List<int> pick_list = new List<int>();
        int[] f = null;
        switch (rating)
        {
            case 0:
                f = f_idx_ratingC; break;
            case 1:
                f = f_idx_ratingB; break;
            case 2:
                f = f_idx_ratingA; break;
            case 3:
                f = f_idx_ratingS; break;
            case 4:
                f = f_idx_ratingSS; break;
        }
        if (f != null)
        {
            for (int i = 0; i < f.Length; i++)
            {
                int f_idx = f[i];
                bool isAdd = true;
                for (int j = 0; j < temp_c_list.Count; j++)
                {
                    int f_idx_check = temp_c_list[j][0];
                    if (f_idx == f_idx_check)
                    {
                        int f_plevel = temp_c_list[j][1];
                        if (f_plevel >= (10))
                        { isAdd = false; }
                        break;
                    }
                }
                if (isAdd) { pick_list.Add(f_idx); }
            }
            return pick_list;

        }
        else return null;
    }

    // rating 별로 나눠주는 코드
    static List<int[]> RaffleRatingResult(int rating)
    {
        // Collects {f_idx, f_p_level} for the owned families of this rating. Every owned f_idx
        // needs an entry in json_family_info, because its rating is read from there.
        List<int[]> pick_list = new List<int[]>();
        for (int i = 0; i < json_sv_data_family.Length; i++)
        {
            int f_idx = int.Parse(json_sv_data_family[i].Obj["f_idx"].Str);
            int f_rating = int.Parse(FamilyInfo(f_idx)["f_rating"].Str);

            if (f_rating == rating)
            {
                int[] indx_PlvList = new int[2];
                int f_plevel = int.Parse(json_sv_data_family[i].Obj["f_p_level"].Str);
                indx_PlvList[0] = f_idx;
                indx_PlvList[1] = f_plevel;
                pick_list.Add(indx_PlvList);
            }
        }

        return pick_list;
    }
}
