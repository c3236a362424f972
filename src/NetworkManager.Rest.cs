using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public partial class NetworkManager
{
    public static NetworkManager Instance;
    public static string mPayLoad;

    void Awake()
    {
        Instance = this;
    }

    public bool InternetReachability() { throw new System.NotImplementedException(); }

    // The device's country: KR, JP and CN as they are, every other country EN.
    public string AppCountry()
    {
        string country = System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName;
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
        return EncryptedPlayerPrefs.GetString("userId");
    }

    public string DeviceId() { throw new System.NotImplementedException(); }
    public void SignUpSender(string deviceId, string randomId, string recommender) { throw new System.NotImplementedException(); }
    public void LoginSender(string userId) { throw new System.NotImplementedException(); }
    public void StartActivityIndicator() { throw new System.NotImplementedException(); }
    public void StopActivityIndicator() { throw new System.NotImplementedException(); }
    public int signCount;
    public Hashtable SessionCookie;
    public void ClearSessionCookie() { throw new System.NotImplementedException(); }
    public void SetSessionCookie(string cookie) { throw new System.NotImplementedException(); }
    public long mSvTime;
    public long Hour24Second;
    public void RecvLog(string methodName, JSONObject obj) { throw new System.NotImplementedException(); }
    public void RecvCnt(string methodName) { throw new System.NotImplementedException(); }
    public int InsertCount;
    public int daydg_inIdx;
    public int daydg_inCnt;
    public bool[] quriArrFailCnt;
    public int _payState;
    public int inAppIdx;
    public string purId;
    public void UserInfoSender() { throw new System.NotImplementedException(); }
    public void aFamilyListSender() { throw new System.NotImplementedException(); }
    public void AuroraListSender() { throw new System.NotImplementedException(); }
    public void SkillInfoListSender() { throw new System.NotImplementedException(); }
    public void RankListSender() { throw new System.NotImplementedException(); }
    private void IllustratorListRecv(JSONObject obj) { throw new System.NotImplementedException(); }
    public void aFamilyInsertSender(int f_idx, int f_p_level) { throw new System.NotImplementedException(); }
    public void aFamilyUpdateSender(int f_idx, int f_p_level, int f_count, int f_use) { throw new System.NotImplementedException(); }
    public void GetFamilyPick() { throw new System.NotImplementedException(); }
    public void BossCollectionUpdate(JSONObject obj) { throw new System.NotImplementedException(); }
    public void BossCollectionInsert(JSONObject obj) { throw new System.NotImplementedException(); }
    public void CityUpdateSender(int cIdx, int cCity, int cLevel, string type) { throw new System.NotImplementedException(); }
    public int jry_invenLv;
    public int mi_fmy_ticket_b;
    public int mi_fmy_ticket_p;
    public int mi_f_raffle1;
    public long mi_family_pick;
    public int mi_meter;
    public int u_mIdx;
    public bool m_mounth_VideoItem;
    public bool m_week_Speed20Item;
}
