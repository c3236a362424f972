using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// The city tab's buttons: a floor (CityIdx, floor cIdx; the building lists then build on it), the
// building list's create button (CityBuildingCreate, CityBuildingListInfo fills the rest) and the
// tab's close.
public class CityButtonMng : MonoBehaviour
{
    public CityButtonTag cbt;
    public int city_idx;
    public int cIdx;
    public int cCity;
    public int cLevel;

    void OnClick()
    {
        switch (cbt)
        {
            case CityButtonTag.CityIdx:
                GameManager.CityMng.mNowCityFloor = cIdx;
                ListRefresh();
                break;
            case CityButtonTag.CityBuildingCreate:
                BuildingCreate();
                break;
            case CityButtonTag.CityTapClose:
                GameManager.gm.UI_OriginalHome();
                GameManager.gm.POPUP_TapList_CLOSE(GameManager.CityMng.gameObject);
                break;
        }
    }

    // On a floor without a building, pays the list's prices and builds cCity on floor cIdx: its
    // record ends building after the floor's build time (CityState.def_cbTime), is sent to the
    // server, and the floor and lists redraw.
    void BuildingCreate()
    {
        CityState floor = GameManager.CityMng.cState[cIdx - 1];
        // A floor that holds a building is not built over.
        if (floor.nowCity)
        {
            return;
        }
        GameInfoValue v = GameDatabase.GetInstance().gInfoValue;
        int p_Price = int.Parse(GameDatabase.DecodeString(v.GetTxtFileData("city_up_price_p")[0]));
        int s_Price = int.Parse(GameDatabase.DecodeString(v.GetTxtFileData("city_up_price_s")[0]));
        if (v.PotionAll() < p_Price)
        {
            GameManager.gm.NotiTextPopUp(103, null, ButtonTag.PotionBuyTapMove);
            return;
        }
        if (v.StonAll() < s_Price)
        {
            GameManager.gm.NotiTextPopUp(104, null, ButtonTag.StonBuyTapMove);
            return;
        }
        v.PSD_Counsume(p_Price, s_Price, 0, 0, true);

        JSONArray data = CityAbility.getInstance().CityData;
        JSONObject city = null;
        for (int i = 0; i < data.Length; i++)
        {
            if (data[i].Obj["c_idx"].Str == cIdx.ToString()) { city = data[i].Obj; }
        }
        if (city == null)
        {
            city = new JSONObject();
            data.Add(city);
        }
        city["c_idx"] = cIdx.ToString();
        city["c_city"] = cCity.ToString();
        city["c_level"] = cLevel.ToString();
        city["c_build_time"] = (NetworkManager.Instance.mSvTime + floor.def_cbTime).ToString();
        city["c_time"] = string.Empty;
        CityAbility.getInstance().DataRefresh(cCity, cIdx);
        NetworkManager.Instance.CityUpdateSender(cIdx, cCity, cLevel, "create");

        floor.CityStateInfo();
        ListRefresh();
    }

    void ListRefresh()
    {
        foreach (CityBuildingListInit list in GameManager.CityMng.gameObject.GetComponentsInChildren<CityBuildingListInit>())
        {
            list.CityInit();
        }
    }
}
