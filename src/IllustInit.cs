using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// The illustration tap: the illustration shown (a slot of userData6), its relic reward button, the
// illustration points (ViewInfoRefresh) and the count of illustrations whose reward is taken.
public class IllustInit : MonoBehaviour
{
    public UISprite spr_illust;
    public GameObject eff_get;
    public IllustTapGetReliceReward bt_reward;
    public UILabel lab_point;
    public UILabel lab_reward;
    public UILabel lab_complete;

    // The reward is offered once the count (userData5) reaches illust_get_cnt and it was not taken
    // (userData15): rating × count points.
    public void IllustOpen(int slot, bool getEffect)
    {
        GameDatabase db = GameDatabase.GetInstance();
        GameManager.StringBuilderRemove();
        spr_illust.spriteName = GameManager.sb.Append("illust_").Append(slot).ToString();
        NGUITools.SetActive(eff_get, getEffect);

        int cnt = int.Parse(db.DictionaryGetData("userData5", slot));
        bt_reward.ill_number = slot + 1;
        bt_reward.ill_rwd_point = long.Parse(db.gInfoValue.GetTxtFileData("illust_rating")[slot + 1]) * cnt;
        NGUITools.SetActive(bt_reward.gameObject, db.DictionaryGetData("userData15", slot) == "0" && cnt >= int.Parse(db.gInfoValue.GetTxtFileData("illust_get_cnt")[slot + 1]));
        lab_reward.text = "";

        IllustCompleateRefresh();
        GameManager.gm.ViewInfoRefresh();
    }

    public void IllustReliceReward(long point, int illIdx)
    {
        if (bt_reward.ill_number == illIdx)
        {
            NGUITools.SetActive(bt_reward.gameObject, false);
        }
        lab_reward.text = "+" + point;
    }

    public void IllustCompleateRefresh()
    {
        int cnt = 0;
        for (int i = 0; i < (int)DataCount.DC_Illust_cnt; i++)
        {
            if (GameDatabase.GetInstance().DictionaryGetData("userData15", i) == "1")
            {
                cnt++;
            }
        }
        lab_complete.text = cnt + "/" + (int)DataCount.DC_Illust_cnt;
    }
}
