using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// The detail popup (prefab popup_afamily_detail) of an owned member, by index into
// FamilyClass.json_sv_data_family: name, levels, raffle count toward the next ever level,
// damage, ability and whether it is on the field; its field button deploys the member and its
// change buttons show the other members of the member's set.
public class aFamilyDetail : MonoBehaviour
{
    readonly Dictionary<string, UILabel> labels = new Dictionary<string, UILabel>();
    ButtonMng[] buttons;
    GameObject use;

    public void SetData(int idx)
    {
        if (use == null)
        {
            foreach (UILabel l in gameObject.GetComponentsInChildren<UILabel>())
            {
                labels[l.name] = l;
            }
            use = GetComponentInChildren<UISprite>().gameObject;
            buttons = gameObject.GetComponentsInChildren<ButtonMng>();
        }
        JSONObject obj = FamilyClass.json_sv_data_family[idx].Obj;
        int f_idx = int.Parse(obj["f_idx"].Str);
        JSONObject info = FamilyClass.FamilyInfo(f_idx);
        int[] count = FamilyClass.aNowCountState(obj, info);
        labels["Label_name"].text = "[" + FamilyClass.FamilyRatingAbphabet(int.Parse(info["f_rating"].Str)) + "] " + info["f_name"].Str;
        labels["Label_level"].text = "Lv." + obj["f_level"].Str + " ★" + obj["f_p_level"].Str;
        labels["Label_count"].text = count == null ? "MAX" : count[0] + "/" + count[1];
        labels["Label_damage"].text = GameManager.ConvertMoneyToString(GameDatabase.GetInstance().gInfoValue.mFamilyDmg[f_idx].ToString());
        labels["Label_ability"].text = "+" + ((float)aFamilyDatabase.dfl_value[f_idx][0] * 100).ToString("0.##") + "%";
        NGUITools.SetActive(use, obj["f_use"].Str != "0");
        List<string> set = new List<string>();
        for (int i = 0; i < FamilyClass.json_family_set.Length; i++)
        {
            List<string> members = new List<string>(FamilyClass.json_family_set[i].Obj["set_f_idx"].Str.Split(' '));
            if (members.Remove(f_idx.ToString())) { set = members; }
        }
        foreach (ButtonMng b in buttons)
        {
            if (b.bt == ButtonTag.FamilyFieldSetGet) { b.etcNumber = idx; }
            else if (b.bt == ButtonTag.FamilyDetailChangeInfo)
            {
                NGUITools.SetActive(b.gameObject, set.Count > 0);
                if (set.Count > 0) { b.etcNumber = int.Parse(set[0]); set.RemoveAt(0); }
            }
        }
    }
}
