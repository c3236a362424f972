/*
 * Talks to the game server. Each request is a JSON object naming a command group (CMDG) and a
 * command (CMD), sent through a NetworkBase that is created with the handler for its reply.
 * Sign-up stores the new id and then logs in. A successful login stores the member fields and, in
 * the Intro scene, starts the load chain. Every sender adds one to InsertCount, and every handler
 * that gets result 1 calls RecvCnt. RecvCnt loads the Game scene once the replies catch up with
 * the sends. Some handlers send their chain's next request before counting their own reply, so the
 * count cannot catch up too early.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Boomlagoon.JSON;
using ScottGarland;

public partial class NetworkManager
{
    /// <summary>
    /// Set in Awake, so it points to the last NetworkManager that woke.
    /// </summary>
    public static NetworkManager Instance;
    public static string mPayLoad;

    // Replies counted by RecvCnt while the Intro load chain runs.
    int recvCount;
    /// <summary>
    /// Set by IntroLoadStart and cleared when RecvCnt starts the scene load, so later replies
    /// cannot load the scene again.
    /// </summary>
    bool introLoading;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Relies only on Unity's reachability flag, which is true for carrier data or a local network;
    /// no server is contacted.
    /// </summary>
    public bool InternetReachability()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    // The device's country (from its culture, e.g. ko-KR): KR, JP and CN as they are, every other
    // country EN.
    public string AppCountry()
    {
        // A name without a region, such as "fr", yields "fr", and the invariant culture's empty
        // name yields an empty part; both give EN. "zh-Hans-CN" gives CN.
        string[] culture = System.Globalization.CultureInfo.CurrentCulture.Name.Split('-');
        string country = culture[culture.Length - 1];
        return (country == "KR" || country == "JP" || country == "CN") ? country : "EN";
    }

    // The signed-in player's id, empty when nobody is signed in.
    public string UserId()
    {
        return Social.localUser.authenticated ? Social.localUser.id : string.Empty;
    }

    // The id saved on this device by the last login.
    public string ClaSaveId()
    {
        // SignUpRecv and LoginRecv write this key.
        return EncryptedPlayerPrefs.GetString("userId");
    }

    public string DeviceId()
    {
        // The system's machine name serves as the device id.
        return System.Environment.MachineName;
    }

    // 회원가입
    public void SignUpSender(string deviceId, string randomId, string recommender)
    {
        // The reply goes to SignUpRecv.
        NetworkBase newNetWork = NetworkBase.create(SignUpRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "member");
        sendObj.Add("CMD", "SignUp");
        sendObj.Add("m_id", randomId);
        sendObj.Add("m_device", deviceId);
        sendObj.Add("m_recommender", recommender);

        newNetWork.SendData(sendObj);
    }
    private void SignUpRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        // Only a result of 1 goes on; any other reply is logged and nothing more.
        int m_iResult = (int)obj["result"].Number;

        if (m_iResult == 1)
        {
            // The id is stored before logging in with it, so ClaSaveId returns it from then on.
            EncryptedPlayerPrefs.SetString("userId", obj["m_id"].Str);
            LoginSender(obj["m_id"].Str);
        }
    }

    // 로그인
    public void LoginSender(string userId)
    {
        NetworkBase newNetWork = NetworkBase.create(LoginRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "member");
        sendObj.Add("CMD", "Login");
        sendObj.Add("m_id", userId);

        newNetWork.SendData(sendObj);
    }
    private void LoginRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        // Only result 1 fills the member fields; any other result opens the sign-up popup.
        int m_iResult = (int)obj["result"].Number;

        if (m_iResult == 1)
        {
            // The player is stored and Tnk started for them, then the Intro load chain starts.
            EncryptedPlayerPrefs.SetString("userId", obj["m_id"].Str);
            TnkFactoryMng.GetInstance().TnkStart();
            CsvData.GetInstance().LoadJsonEData();
            // Server time and the day_left value, kept for later reads of mSvTime and
            // Hour24Second.
            mSvTime = (long)obj["sv_time"].Number;
            Hour24Second = (long)obj["day_left"].Number;

            JSONObject mi = obj["MemberInfo"].Obj;
            // The MemberInfo values arrive as strings and are parsed; a value that is not a number
            // throws here.
            u_mIdx = int.Parse(mi["m_idx"].Str);
            mi_meter = int.Parse(mi["mi_meter"].Str);
            mi_family_pick = long.Parse(mi["mi_family_pick"].Str);
            mi_fmy_ticket_b = int.Parse(mi["mi_fmy_ticket_b"].Str);
            mi_fmy_ticket_p = int.Parse(mi["mi_fmy_ticket_p"].Str);
            mi_f_raffle1 = int.Parse(mi["mi_f_raffle1"].Str);
            jry_invenLv = int.Parse(mi["jry_invenLv"].Str);
            // Only the string "1" sets these flags; any other value clears them.
            m_week_Speed20Item = mi["week_item"].Str == "1";
            m_mounth_VideoItem = mi["month_item"].Str == "1";

            // A login from any other scene updates the fields without starting the load chain.
            if (SceneManager.GetActiveScene().name == "Intro")
            {
                IntroLoadStart();
            }
        }
        else
        {
            // No account yet.
            Singleton<GPGSMng>.GetInstance.SignUpPopUp();
        }
    }

    // Each head chains its followers: FieldItemList → AuroraList → AuroraSpecialList → MapInfo →
    // RankList, DayItemList → aFamilyList, ConsumeItemList → SkillInfoList.
    void IntroLoadStart()
    {
        // The counters are reset before any request goes out, because each sender adds to
        // InsertCount as it is called.
        introLoading = true;
        recvCount = 0;
        InsertCount = 0;
        // Six head requests go out, so InsertCount is 6 here; each follower adds its own count
        // when its head's reply arrives.
        FieldItemListSender();
        DayItemListSender();
        ConsumeItemListSender();
        IllustratorListSender();
        CityListSender();
        BossListSender();
    }

    public void StartActivityIndicator()
    {
        // Shows the intro loading object held by GPGSMng; StopActivityIndicator hides it.
        NGUITools.SetActive(Singleton<GPGSMng>.GetInstance.IntroLOADING, true);
    }

    public void StopActivityIndicator()
    {
        NGUITools.SetActive(Singleton<GPGSMng>.GetInstance.IntroLOADING, false);
    }

    public int signCount;
    /// <summary>
    /// Holds a single "Cookie" entry, written by SetSessionCookie.
    /// </summary>
    public Hashtable SessionCookie = new Hashtable();

    public void ClearSessionCookie()
    {
        SessionCookie.Clear();
    }

    public void SetSessionCookie(string cookie)
    {
        // Surrounding whitespace is trimmed, and each call replaces the earlier cookie.
        SessionCookie["Cookie"] = cookie.Trim();
    }

    public long mSvTime;
    public long Hour24Second;

    /// <summary>
    /// Logs the handler's name together with the whole reply.
    /// </summary>
    public void RecvLog(string methodName, JSONObject obj)
    {
        Debug.Log(methodName + " : " + obj);
    }

    // In Intro, when every counted request has its reply the Game scene loads.
    public void RecvCnt(string methodName)
    {
        // Example: IntroLoadStart leaves InsertCount at 6. AuroraListRecv sends AuroraSpecialList
        // first, raising InsertCount to 7, and only then counts its own reply. So recvCount
        // reaches 7 only with the last reply, and the scene loads then. With >=, a count that
        // overshoots still loads.
        recvCount++;
        // Counts still grow outside the chain, but a false introLoading or another active scene
        // blocks a load.
        if (introLoading && recvCount >= InsertCount && SceneManager.GetActiveScene().name == "Intro")
        {
            introLoading = false;
            Singleton<GPGSMng>.GetInstance.SceneLoad();
        }
    }

    /// <summary>
    /// The number of requests sent since IntroLoadStart, including requests sent during play.
    /// </summary>
    public int InsertCount;
    public int daydg_inIdx;
    public int daydg_inCnt;
    public bool[] quriArrFailCnt;
    public int _payState;
    public int inAppIdx;
    public string purId;

    // 유저 정보
    public void UserInfoSender()
    {
        NetworkBase newNetWork = NetworkBase.create(UserInfoRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "member");
        sendObj.Add("CMD", "UserInfo");
        // The meter is taken from the current map and rotation, not from mi_meter.
        sendObj.Add("mi_meter", GameDatabase.GetInstance().gInfoValue.MapRotateMapNumberAndMeter().ToString());
        sendObj.Add("jry_invenLv", jry_invenLv.ToString());
        sendObj.Add("mi_fmy_ticket_b", mi_fmy_ticket_b.ToString());
        sendObj.Add("mi_fmy_ticket_p", mi_fmy_ticket_p.ToString());
        sendObj.Add("mi_f_raffle1", mi_f_raffle1.ToString());
        sendObj.Add("week_item", m_week_Speed20Item ? "1" : "0");
        sendObj.Add("month_item", m_mounth_VideoItem ? "1" : "0");
        // Slots 0–44 of userData0 go as data0–data44, and slots 0–3 of userData4 go as
        // skill0–skill3.
        for (int i = 0; i < 45; i++)
        {
            sendObj.Add("data" + i, GameDatabase.GetInstance().DictionaryGetData("userData0", i));
        }
        for (int i = 0; i < 4; i++)
        {
            sendObj.Add("skill" + i, GameDatabase.GetInstance().DictionaryGetData("userData4", i));
        }
        // Counted like every other request; the reply is counted only on result 1.
        InsertCount++;

        newNetWork.SendData(sendObj);
    }
    private void UserInfoRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        if ((int)obj["result"].Number == 1)
        {
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
    }

    // 오라
    public void AuroraListSender()
    {
        NetworkBase newNetWork = NetworkBase.create(AuroraListRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "aurora");
        sendObj.Add("CMD", "AuroraList");
        InsertCount++;

        newNetWork.SendData(sendObj);
    }
    private void AuroraListRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        if ((int)obj["result"].Number == 1)
        {
            if (SceneManager.GetActiveScene().name == "Intro")
            {
                // In Intro, the aurora table is loaded and the follower is sent before this reply
                // is counted, so InsertCount rises first.
                CsvRowAurora.CsvLoadAurora();
                AuroraSpecialListSender();
            }
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
    }

    public void AuroraSpecialListSender()
    {
        NetworkBase newNetWork = NetworkBase.create(AuroraSpecialListRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "aurora");
        sendObj.Add("CMD", "AuroraSpList");
        InsertCount++;

        newNetWork.SendData(sendObj);
    }

    // 스킬
    public void SkillInfoListSender()
    {
        NetworkBase newNetWork = NetworkBase.create(SkillInfoListRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "skill");
        sendObj.Add("CMD", "SkillList");
        InsertCount++;

        newNetWork.SendData(sendObj);
    }
    private void SkillInfoListRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        if ((int)obj["result"].Number == 1)
        {
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
    }

    // 랭킹
    public void RankListSender()
    {
        NetworkBase newNetWork = NetworkBase.create(RankListRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "rank");
        sendObj.Add("CMD", "RankList");
        InsertCount++;

        newNetWork.SendData(sendObj);
    }
    private void RankListRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        if ((int)obj["result"].Number == 1)
        {
            // In the Game scene the list is processed at once; anywhere else it is only stored in
            // RankTotalClass.RankList.
            if (SceneManager.GetActiveScene().name == "Game")
            {
                RankTotalClass.GetRankListResult(obj["RankList"].Array);
            }
            else
            {
                RankTotalClass.RankList = obj["RankList"].Array;
            }
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
    }

    // 일러스트 리스트: the server's list restored into the save.
    private void IllustratorListRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        if ((int)obj["result"].Number == 1)
        {
            // As Insert/Update send them: i_num the count (userData5), i_receive the got mark
            // (userData6), i_relic the reward taken (userData15).
            JSONArray list = obj["IlluList"].Array;
            // The list is cleared first, so a repeated reply does not add duplicate records.
            IllustratorList.getInstance().GetIllustratorList().Clear();
            for (int i = 0; i < list.Length; i++)
            {
                JSONObject r = list[i].Obj;
                // i_idx is the slot used in all three save tables; the values are stored as the
                // strings received.
                int idx = int.Parse(r["i_idx"].Str);
                GameDatabase.GetInstance().DictionarySetData("userData5", idx, r["i_num"].Str);
                GameDatabase.GetInstance().DictionarySetData("userData6", idx, r["i_receive"].Str);
                GameDatabase.GetInstance().DictionarySetData("userData15", idx, r["i_relic"].Str);
                IllustratorList.getInstance().GetIllustratorList().Add(r);
            }
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
    }

    // 패밀리
    public void aFamilyListSender()
    {
        NetworkBase newNetWork = NetworkBase.create(aFamilyListRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "family");
        sendObj.Add("CMD", "aFamilyList");
        InsertCount++;

        newNetWork.SendData(sendObj);
    }
    private void aFamilyListRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        if ((int)obj["result"].Number == 1)
        {
            // The family tables are built only while json_family_info is empty, so later replies
            // reuse them.
            if (FamilyClass.json_family_info.Length == 0)
            {
                FamilyDataLoad();
            }
            FamilyClass.json_sv_data_family = obj["FamilyList"].Array;
            // The money level is kept on the device (aFamily_money_lv<f_idx>), not on the server.
            for (int i = 0; i < FamilyClass.json_sv_data_family.Length; i++)
            {
                JSONObject f = FamilyClass.json_sv_data_family[i].Obj;
                // A saved level above 0 replaces the server's f_level; 0 leaves the server's value
                // in place.
                int f_level = EncryptedPlayerPrefs.GetInt("aFamily_money_lv" + f["f_idx"].Str);
                if (f_level > 0)
                {
                    f["f_level"] = f_level.ToString();
                }
            }
            // These run after the levels are patched, so they read the device levels.
            FamilyClass.SettingSlot();
            aFamilyDatabase.AbilitySetting();
            GameDatabase.GetInstance().gInfoValue.SettingFamilyDamage();
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
    }

    // The family tables, once: members (family_info rows "rating,ability", family_name), sets
    // (family_set rows "f_idx f_idx …,value") and the level-cost tables.
    void FamilyDataLoad()
    {
        GameInfoValue info = GameDatabase.GetInstance().gInfoValue;
        // The counts are fixed, 37 members, 9 sets and 5 cost rows, so each table needs at least
        // that many rows.
        for (int i = 0; i < 37; i++)
        {
            // Each row is split on commas: the first part is the rating, the second the ability.
            string[] row = info.GetTxtFileData("family_info")[i].Split(',');
            JSONObject f = new JSONObject();
            f.Add("info_f_idx", i.ToString());
            f.Add("f_rating", row[0]);
            f.Add("f_ability", row[1]);
            f.Add("f_name", info.GetTxtFileData("family_name")[i]);
            FamilyClass.json_family_info.Add(f);
        }
        for (int i = 0; i < 9; i++)
        {
            string[] row = info.GetTxtFileData("family_set")[i].Split(',');
            JSONObject set = new JSONObject();
            set.Add("set_f_idx", row[0]);
            set.Add("set_value", row[1]);
            FamilyClass.json_family_set.Add(set);
        }
        for (int i = 0; i < 5; i++)
        {
            FamilyClass.ele_exp_ever_1[i] = info.GetTxtFileData("ele_exp_ever_1")[i];
            FamilyClass.ele_exp_ever_2[i] = info.GetTxtFileData("ele_exp_ever_2")[i];
        }
        // Runs after both cost tables are filled.
        FamilyClass.SetEverLevelExp();
    }

    public void aFamilyInsertSender(int f_idx, int f_p_level)
    {
        // The reply is only counted, through CountRecv.
        NetworkBase newNetWork = NetworkBase.create(CountRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "family");
        sendObj.Add("CMD", "aFamilyInsert");
        sendObj.Add("f_idx", f_idx.ToString());
        sendObj.Add("f_p_level", f_p_level.ToString());
        InsertCount++;

        newNetWork.SendData(sendObj);
    }

    public void aFamilyUpdateSender(int f_idx, int f_p_level, int f_count, int f_use)
    {
        // Like the insert, only the reply is counted; this command also sends the count and use
        // values.
        NetworkBase newNetWork = NetworkBase.create(CountRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "family");
        sendObj.Add("CMD", "aFamilyUpdate");
        sendObj.Add("f_idx", f_idx.ToString());
        sendObj.Add("f_p_level", f_p_level.ToString());
        sendObj.Add("f_count", f_count.ToString());
        sendObj.Add("f_use", f_use.ToString());
        InsertCount++;

        newNetWork.SendData(sendObj);
    }

    // 무료 뽑기: the server sets the next free pick time.
    public void GetFamilyPick()
    {
        NetworkBase newNetWork = NetworkBase.create(GetFamilyPickRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "family");
        sendObj.Add("CMD", "GetFamilyPick");
        InsertCount++;

        newNetWork.SendData(sendObj);
    }
    private void GetFamilyPickRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        if ((int)obj["result"].Number == 1)
        {
            // The value arrives as a string and is parsed into mi_family_pick.
            mi_family_pick = long.Parse(obj["mi_family_pick"].Str);
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
    }

    // 보스 수집
    public void BossCollectionUpdate(JSONObject obj)
    {
        // Every field of obj is copied into the request by RecordSender.
        RecordSender("boss", "BossUpdate", obj);
    }

    public void BossCollectionInsert(JSONObject obj)
    {
        RecordSender("boss", "BossInsert", obj);
    }

    // The collected bosses, in group order; the groups' starts are made once.
    public void BossListSender()
    {
        NetworkBase newNetWork = NetworkBase.create(BossListRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "boss");
        sendObj.Add("CMD", "BossList");
        InsertCount++;

        newNetWork.SendData(sendObj);
    }
    private void BossListRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        if ((int)obj["result"].Number == 1)
        {
            // The group starts are built only while bc_expMapRot is empty.
            if (MonsterClass.bc_expMapRot.Count == 0)
            {
                MonsterClass.BossCollectionExp();
            }
            // Each reply replaces the whole boss list.
            MonsterClass.bossCollectionList = obj["BossList"].Array;
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
    }

    // 도시
    public void CityListSender()
    {
        NetworkBase newNetWork = NetworkBase.create(CityListRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "city");
        sendObj.Add("CMD", "CityList");
        InsertCount++;

        newNetWork.SendData(sendObj);
    }
    private void CityListRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        if ((int)obj["result"].Number == 1)
        {
            // Each reply replaces the whole city data.
            CityAbility.getInstance().CityData = obj["CityList"].Array;
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
    }

    // The floor's build and production times go with it, as CityAbility.CityData holds them.
    public void CityUpdateSender(int cIdx, int cCity, int cLevel, string type)
    {
        JSONObject obj = new JSONObject();
        obj.Add("c_idx", cIdx.ToString());
        obj.Add("c_city", cCity.ToString());
        obj.Add("c_level", cLevel.ToString());
        obj.Add("type", type);
        JSONArray data = CityAbility.getInstance().CityData;
        // With no city data yet, the times are left out; matching compares c_idx as strings.
        for (int i = 0; data != null && i < data.Length; i++)
        {
            if (data[i].Obj["c_idx"].Str == obj["c_idx"].Str)
            {
                obj.Add("c_build_time", data[i].Obj["c_build_time"].Str);
                obj.Add("c_time", data[i].Obj["c_time"].Str);
            }
        }
        RecordSender("city", "CityUpdate", obj);
    }

    // Sends a record of a group with the given command; the reply is only counted.
    void RecordSender(string cmdg, string cmd, JSONObject record)
    {
        NetworkBase newNetWork = NetworkBase.create(CountRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", cmdg);
        sendObj.Add("CMD", cmd);
        // The record's fields follow CMDG and CMD, copied one by one.
        foreach (KeyValuePair<string, JSONValue> field in record)
        {
            sendObj.Add(field.Key, field.Value);
        }
        InsertCount++;

        newNetWork.SendData(sendObj);
    }
    /// <summary>
    /// The shared handler for write requests: only a result of 1 is counted toward InsertCount.
    /// </summary>
    private void CountRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        if ((int)obj["result"].Number == 1)
        {
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
    }

    /// <summary>
    /// Filled by LoginRecv. UserInfoSender sends most of them back as strings, and JewelryInit
    /// sizes the bag from jry_invenLv (level 2 gives 30 places).
    /// </summary>
    public int jry_invenLv;
    public int mi_fmy_ticket_b;
    public int mi_fmy_ticket_p;
    public int mi_f_raffle1;
    /// <summary>
    /// Also replaced by GetFamilyPickRecv after a free pick.
    /// </summary>
    public long mi_family_pick;
    /// <summary>
    /// Read from login only; UserInfoSender sends the meter from the map instead.
    /// </summary>
    public int mi_meter;
    public int u_mIdx;
    public bool m_mounth_VideoItem;
    public bool m_week_Speed20Item;
}
