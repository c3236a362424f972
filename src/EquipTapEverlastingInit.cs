using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// The everlasting tab: the nine stats (userData16 0–8) with level and price labels and up buttons
// (etcNumber the stat; tagged None at its max level or short of its price: stat 5 in potions, the
// rest in deco points), and the deco points left (userData0[6]).
public class EquipTapEverlastingInit : MonoBehaviour
{
    public UILabel[] lab_level;
    public UILabel[] lab_price;
    public EquipmentInfoButton[] bt_up;
    public UILabel lab_count;

    void OnEnable()
    {
        EquipTapEverlastingRefresh();
        EverlastingCount();
    }

    public void EquipTapEverlastingRefresh()
    {
        GameDatabase db = GameDatabase.GetInstance();
        for (int i = 0; i < bt_up.Length; i++)
        {
            int lv = int.Parse(db.DictionaryGetData("userData16", i));
            bool max = lv >= (int)System.Enum.Parse(typeof(DataCount), "DC_EverMaxLv" + i);
            long price = max ? 0 : long.Parse(db.gInfoValue.GetTxtFileData(i == 8 ? "s_exp_stat8_p" : i == 5 ? "everlasting_up_point5" : "everlasting_up_point")[lv]);
            long have = i == 5 ? db.gInfoValue.PotionAll() : long.Parse(db.DictionaryGetData("userData0", 6));
            lab_level[i].text = "Lv." + lv;
            lab_price[i].text = max ? "-" : price.ToString();
            bt_up[i].equipB = !max && have >= price ? EquipButtonTag.InventoryEverlastingUp : EquipButtonTag.None;
        }
    }

    public void EverlastingCount()
    {
        lab_count.text = GameDatabase.GetInstance().DictionaryGetData("userData0", 6);
    }
}
