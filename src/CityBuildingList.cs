/*
 * Fills a scrollable list with buildings for the current city floor. CityBuildingListInit rebuilds
 * the rows each time it is enabled. In "create" mode it lists only the types 1 to 12 that no
 * CityData entry holds; in "view" mode, or when there is no data, it lists all twelve. The panel's
 * callback gives each row a building type, and CityBuildingListInfo.SetData fills that row's
 * labels and primes its CityButtonMng with the type, the current floor and level 1.
 */
using UnityEngine;
using System.Collections.Generic;

// 도시건물 생성 list
public class CityBuildingListInfo : cUIScrollListBase {
    [SerializeField] UISprite city_iCon;
    [SerializeField] UILabel city_lvName;
    [SerializeField] UILabel city_info;
    [SerializeField] int c_CityIdx;
    [SerializeField] CityButtonMng cbm;
    [SerializeField] UILabel price_p;
    [SerializeField] UILabel price_s;
    /// <summary>
    /// idx is a building type from 1 up, and the text tables are read at idx - 1. So type 3 takes
    /// entry 2 of "city_list" and "city_default_info", and its icon sprite is "3-1".
    /// </summary>
    public void SetData(int idx)
    {
        c_CityIdx = idx;
        // 생성할 도시의 idx
        cbm.city_idx = idx;
        // 생성할 도시의 층
        cbm.cIdx = GameManager.CityMng.mNowCityFloor;
        // 생성할 도시의 type
        cbm.cCity = idx;
        // 처음 생성하는 건물은 전부 1레벨
        cbm.cLevel = 1;

        // GameManager.sb is one shared builder, so it is cleared before every label built from it.
        GameManager.StringBuilderRemove();
        city_iCon.spriteName = GameManager.sb.Append(idx).Append("-1").ToString();
        city_iCon.MakePixelPerfect();
        GameManager.StringBuilderRemove();
        city_lvName.text = GameManager.sb.Append("Lv1,").Append(GameDatabase.GetInstance().gInfoValue.GetTxtFileData("city_list")[idx-1]).ToString();
        city_info.text = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("city_default_info")[idx - 1];
        // 포션 업그레이드 가격
        int p_Price = int.Parse(GameDatabase.DecodeString(GameDatabase.GetInstance().gInfoValue.GetTxtFileData("city_up_price_p")[0]));
        GameManager.StringBuilderRemove();
        // Both prices come from entry 0 of their tables, so every row shows the same cost. {0:n0}
        // adds group separators, e.g. 1500 shows as x1,500 under an English culture.
        price_p.text = GameManager.sb.Append("x").Append(string.Format("{0:n0}", p_Price)).ToString();
        // 강화석 업그레이드 가격
        int s_Price = int.Parse(GameDatabase.DecodeString(GameDatabase.GetInstance().gInfoValue.GetTxtFileData("city_up_price_s")[0]));
        GameManager.StringBuilderRemove();
        price_s.text = GameManager.sb.Append("x").Append(string.Format("{0:n0}", s_Price)).ToString();
    }
}

public class CityBuildingListInit : MonoBehaviour {
    [SerializeField] UIDraggablePanel2 ud_panel2;

    [SerializeField] string buildingListType = "create";

    List<int> noCityList = new List<int>();

    void OnEnable()
    {
        CityInit();
    }

    public void CityInit()
    {
        // Cleared first so that repeated enables do not list a type twice.
        noCityList.Clear();
        int cnt = 12;

        Boomlagoon.JSON.JSONArray tempJA = CityAbility.getInstance().CityData;
        // 새 건물 생성
        if (tempJA != null && buildingListType == "create")
        {
            for (int i = 1; i <= cnt; i++)
            {
                bool built = false;
                for (int j = 0; j <tempJA.Length; j++ )
                {
                    int cCity = int.Parse(tempJA[j].Obj["c_city"].Str);
                    // A type counts as built once any entry holds it, and the scan stops at the
                    // first match.
                    if (cCity == i && cCity > 0)
                    {
                        built = true;
                        break;
                    }
                }

                if (!built) { noCityList.Add(i); }
            }

            // The row count becomes the number of unbuilt types, e.g. 3 built types leave 9 rows,
            // and each row index maps back to its type through noCityList.
            cnt = noCityList.Count;

            ud_panel2.Init(cnt, (UIListItem item, int index) =>
            {
                CityBuildingListInfo rowSc = item.Target.GetComponent<CityBuildingListInfo>();
                rowSc.SetData(noCityList[index]);
            });
        }
        // 건물 보기
        else if(tempJA == null || buildingListType == "view")
        {
            // Here row index + 1 is the type, so 12 rows cover types 1 to 12.
            ud_panel2.Init(cnt, (UIListItem item, int index) =>
            {
                CityBuildingListInfo rowSc = item.Target.GetComponent<CityBuildingListInfo>();
                rowSc.SetData(index+1);
            });
        }

        ud_panel2.ResetPosition();
    }
}
