using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// A row of the family tab: an owned member (index into FamilyClass.json_sv_data_family) or, for
// -1, the trailing "not owned" row.
public class EquipmentTap_aFamilyInfo : MonoBehaviour
{
    public GameObject obj_have;
    public GameObject obj_no_have;
    public GameObject obj_use;          // on the field
    public UILabel l_name;              // [rating] name
    public UILabel l_level;             // money level and ever level
    public UILabel l_damage;
    public EquipmentInfoButton b_lvup;  // money level-up: etcNumber = row index, etcNumber2 = f_idx
    public ButtonMng b_detail;          // the detail popup: etcNumber = row index
    int idx;

    public void SetData(int idx)
    {
        this.idx = idx;
        NGUITools.SetActive(obj_have, idx >= 0);
        NGUITools.SetActive(obj_no_have, idx < 0);
        if (idx < 0)
        {
            return;
        }
        JSONObject obj = FamilyClass.json_sv_data_family[idx].Obj;
        int f_idx = int.Parse(obj["f_idx"].Str);
        JSONObject info = FamilyClass.FamilyInfo(f_idx);
        l_name.text = "[" + FamilyClass.FamilyRatingAbphabet(int.Parse(info["f_rating"].Str)) + "] " + info["f_name"].Str;
        l_level.text = "Lv." + obj["f_level"].Str + " ★" + obj["f_p_level"].Str;
        l_damage.text = GameManager.ConvertMoneyToString(GameDatabase.GetInstance().gInfoValue.mFamilyDmg[f_idx].ToString());
        NGUITools.SetActive(obj_use, obj["f_use"].Str != "0");
        b_lvup.etcNumber = idx;
        b_lvup.etcNumber2 = f_idx;
        b_detail.etcNumber = idx;
    }

    public void SetDataRefresh()
    {
        SetData(idx);
    }
}
