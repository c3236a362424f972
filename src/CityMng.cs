using System.Collections.Generic;
using UnityEngine;

// 마을 탭: the city's floors, their build progress bars and the effect.
public class CityMng : MonoBehaviour
{
    // The floor shown now; floors count from 1.
    public int mNowCityFloor;
    // The floors' states, the bottom bar's build progress of the floor shown, the map's build
    // progress of each floor (floor 1 first) and the effect.
    public CityState[] cState;
    public UIProgressBar bottomCreateProgress;
    public UIProgressBar[] mapCreateProgress;
    public Animation brilator;

    // Items whose free-production push is set.
    List<int> pushItems = new List<int>();

    // 무료 생산 완료 알림: one push per item, at the production's end.
    public void CityFreeProducPush(int freeItem)
    {
        if (pushItems.Contains(freeItem)) { return; }
        pushItems.Add(freeItem);
        Debug.Log("CityFreeProducPush: " + GameDatabase.GetInstance().gInfoValue.GetTxtFileData("city_list")[freeItem - 1]
            + " at " + CityAbility.getInstance().CityBuildingExistence(freeItem)[6]);
    }

    public void BottomCityCreateProgressStop()
    {
        NGUITools.SetActive(bottomCreateProgress.gameObject, false);
    }

    public void MapCityCreateProgressStop(int cIdx)
    {
        NGUITools.SetActive(mapCreateProgress[cIdx - 1].gameObject, false);
    }

    public void BrilatorAnimation(string name)
    {
        brilator.Play(name);
    }

    // Each second (GameManager.Func): the floors' build countdowns and free-production timers.
    public void CityFunc()
    {
        foreach (CityState cs in cState)
        {
            if (cs.createBool && cs.mCity_svTim > 0) { cs.CreateTime(); }
            if (cs.mFreeProduce) { cs.FreeProdTime(); }
        }
    }
}
