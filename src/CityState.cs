/*
 * Tracks one city floor's building, the CityData entry whose c_idx equals cityFloorIdx, and drives
 * its level label, build countdown, free-production timer and type-1 ability toggle. CityStateInfo
 * reads that entry on each enable after the first. A future c_build_time starts a countdown in
 * mCity_svTim that CreateTime lowers until InstanSuccess completes the build; a past one completes
 * it at once. Completion writes "0" to c_build_time, seeds c_time through ProductionStart, stops
 * the progress displays via GameManager.CityMng and passes "upFinish" to NetworkManager.
 * FreeProducedInfo then sets up the free-production timer or the reward icon.
 */
using UnityEngine;

public class CityState : MonoBehaviour {
    // 도시의 idx (해당 도시의 층)
    [SerializeField]
    int cityFloorIdx;

    // 도시의 존재여부 true, false
    public bool nowCity;

    // 도시 생성완료 체크 true, false
    [SerializeField]
    bool mCreateBool;

    /// <summary>
    /// True while a free-production round is still running. It is cleared once server time reaches
    /// FreeProduceTime, or when the type does not free-produce.
    /// </summary>
    [SerializeField]
    bool FreeProduce;
    /// <summary>
    /// Server-time end of the current free-production round, taken from element 6 of
    /// CityBuildingExistence's result.
    /// </summary>
    [SerializeField]
    long FreeProduceTime;
    [SerializeField]
    int FreeProduceItem;

    [SerializeField]
    long CreateProgressEndTime;

    /// <summary>
    /// Seconds left on a build: c_build_time minus server time, lowered by one on each CreateTime
    /// call.
    /// </summary>
    [SerializeField]
    long City_svTim;

    public UILabel lab_fpTime;
    public GameObject fp_reward_obj;
    public UISprite fp_reward_icon;

    // 도시의 level
    public UILabel lab_level;

    // 도시 1번 효과보기 on, off 관련
    public GameObject g_ability_of;
    public GameObject g_ability_of_effbg;
    public UILabel l_ability_of;

    public GameObject CreateNotice;

    /// <summary>
    /// Lets OnEnable skip its first call, so CityStateInfo runs only from the second enable on.
    /// </summary>
    bool first;
    public bool createBool { get { return mCreateBool; } set { mCreateBool = value; } }
    public bool mFreeProduce { get { return FreeProduce; } set { FreeProduce = value; } }
    public long mFreeProducedTime { get { return FreeProduceTime; } set { FreeProduceTime = value; } }
    public int mFreeProducedItem { get { return FreeProduceItem; } set { FreeProduceItem = value; } }
    public long mCreateProgressEndTime { get { return CreateProgressEndTime; } set { CreateProgressEndTime = value; } }
    public long mCity_svTim { get { return City_svTim; } set { City_svTim = value; } }
    void OnEnable() 
    {
        if (first){ CityStateInfo(); }
        else{ first = true; }
    }

    void OnDisable()
    {
        NGUITools.SetActive(CreateNotice, false);
    }

    /// <summary>
    /// Clears build-in-progress state without completing anything. CreateBoolSuccess and
    /// InstanSuccess make the same three resets before finishing.
    /// </summary>
    public void UpdateReady()
    {
        createBool = false;
        mCreateProgressEndTime = 0;
        mCity_svTim = 0;
    }

    // 현 도시 정보 체크후 레벨 표시
    public long def_cbTime;
    /// <summary>
    /// Because of the break, only the first entry whose c_idx matches is used. With no CityData,
    /// the level label is simply blanked.
    /// </summary>
    public void CityStateInfo()
    {
        bool isCity1 = false;

        Boomlagoon.JSON.JSONArray tempJA = CityAbility.getInstance().CityData;
        if (tempJA != null)
        {
            for (int i = 0; i < tempJA.Length; i++)
            {
                int cidx = int.Parse(tempJA[i].Obj["c_idx"].Str);

                // 도시인덱스와 현 인덱스가 같을경우
                if (cidx == cityFloorIdx)
                {
                    int ccity = int.Parse(tempJA[i].Obj["c_city"].Str);
                    int clevel = int.Parse(tempJA[i].Obj["c_level"].Str);

                    // ccity 도시의 번호( 0:전체, 1~9:도시번호)
                    if (ccity > 0)
                    {
                        nowCity = true;

                        // c_build_time 값이 -1이면 건물 건설중이 아니다.
                        long _build = long.Parse(tempJA[i].Obj["c_build_time"].Str);
                        // With server time 1000, a c_build_time of -1 means nothing is being
                        // built. 1300 means still building, with 300 seconds left. 900 means the
                        // build finished while unwatched, so it is completed here.
                        if (_build == -1)
                        {
                            NGUITools.SetActive(CreateNotice, false);
                        }
                        else if (_build > NetworkManager.Instance.mSvTime)
                        {
                            // 건설중: CityMng.CityFunc counts the seconds left down.
                            createBool = true;
                            mCity_svTim = _build - NetworkManager.Instance.mSvTime;
                        }
                        else if (_build > 0) // 건물생성완료
                        {
                            NGUITools.SetActive(CreateNotice, false);

                            // Writing "0" records completion, so the > 0 test cannot complete the
                            // same build again on a later read.
                            CityAbility.getInstance().CityData[i].Obj["c_build_time"] = "0";

                            // c_time is seeded before CreateBoolSuccess runs, so it is already in
                            // CityData when that method refreshes CityAbility and sends the
                            // update.
                            ProductionStart(i, ccity, clevel);
                            CreateBoolSuccess(cidx, ccity, clevel);
                        }

                        // 도시번호가 1인경우, 도시 1번 건물 효과보기 체크
                        if (ccity == 1)
                        {
                            isCity1 = true;
                        }

                        lab_level.text = clevel.ToString();
                    }
                    else
                    {
                        // A c_city of 0 or below counts as no building on this floor, so there is
                        // no level text and nowCity is false.
                        lab_level.text = string.Empty;
                        nowCity = false;
                    }

                    break;
                }
            }
        }
        else { lab_level.text = string.Empty; }

        // 하단 도시 아이템 무료 생산 체크
        FreeProducedInfo();

        // 도시 1번 효과보기 체크
        if (isCity1) { City1_AbilityOnOff(); }
    }

    /// <summary>
    /// The toggle is shown for a type-1 building unless it is level 1 with a positive c_build_time.
    /// Whenever it ends up hidden, including when no type-1 entry matches, the stored
    /// "c1_abilityOfOff" is forced to 1 so it reads as OFF later.
    /// </summary>
    public void City1_AbilityOnOff()
    {
        bool onoff = false;
        Boomlagoon.JSON.JSONArray tempJA = CityAbility.getInstance().CityData;
        if (tempJA != null)
        {
            for (int i = 0; i < tempJA.Length; i++)
            {
                int cidx = int.Parse(tempJA[i].Obj["c_idx"].Str);
                if (cidx == cityFloorIdx)
                {
                    // 건물의 번호
                    int cCity = int.Parse(tempJA[i].Obj["c_city"].Str);
                    int cLevel = int.Parse(tempJA[i].Obj["c_level"].Str);
                    // 건물의 생성진행여부 (-1 이면 진행안함, 나머지는 생성시간이 체크된상태 (생성시간은 handler 에서체크하여 업데이트 해줌)
                    long _build = int.Parse(tempJA[i].Obj["c_build_time"].Str);

                    // 도시 1번인경우
                    if (cCity == 1)
                    {
                        if (cLevel == 1 && _build > 0)
                        {
                            // on off 가 아에 비활성
                            NGUITools.SetActive(g_ability_of, false);
                            onoff = false;
                        }
                        else
                        {
                            onoff = true;
                            // on off 가 활성화
                            NGUITools.SetActive(g_ability_of, true);
                            // c1_abilityOfOff 값이 0이면 ON in 이펙트 on
                            int tempno = EncryptedPlayerPrefs.GetInt("c1_abilityOfOff");
                            // A stored 0 shows ON with the effect background and a stored 1 shows
                            // OFF. Any other value leaves both as they were.
                            if (tempno == 0)
                            {
                                NGUITools.SetActive(g_ability_of_effbg, true);
                                l_ability_of.text = "ON";
                            }
                            else if (tempno == 1)
                            {
                                NGUITools.SetActive(g_ability_of_effbg, false);
                                l_ability_of.text = "OFF";
                            }
                        }
                        break;
                    }
                }
            }
        }

        if (!onoff)
        {
            EncryptedPlayerPrefs.SetInt("c1_abilityOfOff", 1);
            NGUITools.SetActive(g_ability_of, false);
        }
    }

    // 무료 아이템 지급 체크
    public void FreeProducedInfo()
    {
        int cCnt_Info = 0;
        Boomlagoon.JSON.JSONArray tempJA = CityAbility.getInstance().CityData;
        if (tempJA != null)
        {
            for (int i = 0; i < tempJA.Length; i++)
            {
                int cidx = int.Parse(tempJA[i].Obj["c_idx"].Str);
                if (cidx == cityFloorIdx)
                {
                    // ccity 도시의 번호( 0:전체, 1~9:도시번호)
                    int cCity = int.Parse(tempJA[i].Obj["c_city"].Str);

                    // 해당도시가 무료 생산 건물이 아님
                    if (!CityAbility.getInstance().FreeProducedCity(cCity))
                    {
                        // A type that does not free-produce clears all free-production state,
                        // hides the timer and reward, and then stops.
                        mFreeProduce = false;
                        mFreeProducedTime = 0;
                        mFreeProducedItem = 0;
                        lab_fpTime.text = string.Empty;
                        NGUITools.SetActive(fp_reward_obj, false);
                        return;
                    }

                    // 무료지급창고 건물 번호, 생산중 여부, 종료시점
                    object[] cFreeInfo = CityAbility.getInstance().CityBuildingExistence(cCity);
                    if (cFreeInfo == null)
                    {
                        // A null result leaves the current state and labels untouched.
                        return;
                    }

                    // 도시 존재 여부
                    if ((bool)cFreeInfo[0])
                    {
                        // Elements of cFreeInfo are read by position: 0 is whether the building
                        // exists, 3 the produced item, 4 a count, 5 the remaining production time
                        // and 6 the round's end in server time.
                        int freeitem = (int)cFreeInfo[3];
                        cCnt_Info = (int)cFreeInfo[4];

                        long produceRemainTime = (long)cFreeInfo[5];
                        // 도시 생산 제한
                        long c_time = (long)cFreeInfo[6];

                        // 생산 제한시간이 있을경우
                        if (produceRemainTime > 0)
                        {
                            // With production time remaining, the count drops by one and the
                            // method stops at 0 or below. So a count of 1 leaves the timer and
                            // labels untouched.
                            cCnt_Info--;
                            if (cCnt_Info <= 0) { return; }
                        }

                        // 생산 제한시간 체크하여 무료 생산 적용
                        if (tempJA[i].Obj["c_time"].Str != string.Empty)
                        {
                            // 무료생산이 마감되지않았으면 무료생산 시간 표시
                            if (c_time > 0)
                            {
                                mFreeProducedTime = c_time;
                                mFreeProducedItem = freeitem;

                                // 노티 path
                                if (CityAbility.getInstance().FreeProducedCity(freeitem))
                                {
                                    // The PlayerPrefs key "cityProduc" plus the item number holds
                                    // an ON switch for this push. An unset key is saved as "ON"
                                    // first, so the push is sent by default.
                                    GameManager.StringBuilderRemove();
                                    string cityPath = GameManager.sb.Append("cityProduc").Append(freeitem).ToString();
                                    string pcStr = PlayerPrefs.GetString(cityPath);
                                    if (PlayerPrefs.GetString(cityPath) == string.Empty) { PlayerPrefs.SetString(cityPath, "ON"); pcStr = "ON"; };
                                    if (pcStr == "ON") { GameManager.CityMng.CityFreeProducPush(freeitem); }
                                }

                                // Reaching the end time finishes the round: the reward icon
                                // appears and the timer reads zero. Otherwise FreeProdTime draws
                                // the time left.
                                if (NetworkManager.Instance.mSvTime >= mFreeProducedTime)
                                {
                                    mFreeProduce = false;
                                    FreeItemRewardOn();
                                    lab_fpTime.text = "00:00:00";
                                }
                                else
                                {
                                    mFreeProduce = true;
                                    FreeProdTime();
                                }
                            }
                            else
                            {
                                lab_fpTime.text = "1";
                            }
                        }
                        else
                        {
                            // An empty c_time means no round has started, so free production is
                            // off and the timer shows zero.
                            mFreeProduce = false;
                            lab_fpTime.text = "00:00:00";
                        }
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Hides the reward icon, then reads the free-production state again from CityData.
    /// </summary>
    public void FreeItemAddComple()
    {
        NGUITools.SetActive(fp_reward_obj, false);
        // 하단 도시 아이템 무료 생산 체크
        FreeProducedInfo();
    }

    // 무료생산 종료 아이템 이미지 셋팅
    void FreeItemRewardOn()
    {
        // CityData must be non-null here. With no break, the last entry for this floor supplies
        // the type. Type 0 or no match shows nothing, while type 4 shows sprite "city4_fp_Reward".
        int freeItem = 0;
        Boomlagoon.JSON.JSONArray tempJA = CityAbility.getInstance().CityData;
        for (int i = 0; i < tempJA.Length; i++)
        {
            int cidx = int.Parse(tempJA[i].Obj["c_idx"].Str);
            if (cidx == cityFloorIdx)
            {
                // ccity 도시의 번호( 0:전체, 1~9:도시번호)
                freeItem = int.Parse(tempJA[i].Obj["c_city"].Str);
            }
        }

        if (freeItem == 0) { return; }
        GameManager.StringBuilderRemove();
        fp_reward_icon.spriteName = GameManager.sb.Append("city").Append(freeItem).Append("_fp_Reward").ToString();
        fp_reward_icon.MakePixelPerfect();
        NGUITools.SetActive(fp_reward_obj, true);
    }

    /// <summary>
    /// Shared completion step that clears build state. For the floor currently shown, it also calls
    /// BottomCityCreateProgressStop and plays the "bosssuccess" animation. For any floor, it stops
    /// the map progress, refreshes CityAbility and sends "upFinish" with the entry's level.
    /// </summary>
    void CreateBoolSuccess(int cIdx, int cCity, int cLevel)
    {
        createBool = false;
        mCreateProgressEndTime = 0;
        mCity_svTim = 0;

        // 생성중인 도시가 현재 도시일때
        if (cIdx == GameManager.CityMng.mNowCityFloor)
        {
            GameManager.CityMng.BottomCityCreateProgressStop();
            GameManager.CityMng.MapCityCreateProgressStop(cIdx);

            // 이펙트
            GameManager.CityMng.BrilatorAnimation("bosssuccess");
        }
        else
        {
            GameManager.CityMng.MapCityCreateProgressStop(cIdx);
        }

        CityAbility.getInstance().DataRefresh(cCity, cIdx);

        NetworkManager.Instance.CityUpdateSender(cIdx, cCity, cLevel, "upFinish");
    }

    // 도시 생성중 체크 최종 강제종료 버그 픽스
    public void InstanSuccess()
    {
        // Completes the current floor's build when the countdown runs out. Unlike the
        // CityStateInfo path, it does not look at c_city or c_build_time, and it re-runs
        // FreeProducedInfo afterwards.
        createBool = false;

        Boomlagoon.JSON.JSONArray tempJA = CityAbility.getInstance().CityData;
        for (int i = 0; i < tempJA.Length; i++)
        {
            int cidx = int.Parse(tempJA[i].Obj["c_idx"].Str);

            // 도시인덱스와 현 인덱스가 같을경우
            if (cityFloorIdx == cidx)
            {
                createBool = false;
                mCreateProgressEndTime = 0;
                mCity_svTim = 0;

                int ccity = int.Parse(tempJA[i].Obj["c_city"].Str);
                int clevel = int.Parse(tempJA[i].Obj["c_level"].Str);
                CityAbility.getInstance().CityData[i].Obj["c_build_time"] = "0";

                ProductionStart(i, ccity, clevel);
                CreateBoolSuccess(cidx, ccity, clevel);
                FreeProducedInfo();
                break;
            }
        }
    }

    // A completed building at level 1 starts its free production: c_time, the round's end.
    void ProductionStart(int i, int ccity, int clevel)
    {
        // 레벨 1
        if (clevel == 1)
        {
            // c_time 도시의 시간 체크
            GameDatabase.sb.Remove(0, GameDatabase.sb.Length);
            // Ability tables are keyed by type minus one and read at level minus one, so type 3 at
            // level 1 reads entry 0 of "city_ability_2". That value is in minutes, e.g. 30 sets
            // c_time to server time plus 1800.
            string key = GameDatabase.sb.Append("city_ability_").Append(ccity - 1).ToString();
            string effTime = GameDatabase.GetInstance().gInfoValue.GetTxtFileData(key)[clevel - 1];
            long timeLong = NetworkManager.Instance.mSvTime + long.Parse(effTime) * 60;
            CityAbility.getInstance().CityData[i].Obj["c_time"] = timeLong.ToString();
        }
    }

    public long temp_fProdTime_sv = 0;
    void FreeProdTimeText()
    {
        temp_fProdTime_sv = NetworkManager.Instance.mSvTime;
        // Remaining seconds are split into hours, minutes and seconds, e.g. 3725 gives 01:02:05. A
        // negative remainder leaves the label unchanged.
        int tempTime = (int)(mFreeProducedTime - temp_fProdTime_sv);
        int m = (tempTime % 3600) / 60;
        int s = (tempTime % 3600) % 60;
        int h = tempTime / 3600;
        if (tempTime > 0)
        {
            lab_fpTime.text = string.Format("{0:00}:{1:00}:{2:00}", h, m, s);
        }
        else if (tempTime == 0)
        {
            lab_fpTime.text = "00:00:00";
        }
    }

    /// <summary>
    /// Shows the reward once server time has reached the end, then redraws the time left, which
    /// reads 00:00:00 at exactly zero.
    /// </summary>
    public void FreeProdTime()
    {
        if ( NetworkManager.Instance.mSvTime >= mFreeProducedTime)
        {
            FreeItemRewardOn();
            mFreeProduce = false;
        }

        FreeProdTimeText();
    }

    /// <summary>
    /// Each call removes one second, and the call that reaches 0 or below completes the build, e.g.
    /// 3 seconds left finishes on the third call. It does not check createBool itself.
    /// </summary>
    public void CreateTime()
    {
        mCity_svTim--;
        if (mCity_svTim <= 0) { InstanSuccess(); }
    }
}
