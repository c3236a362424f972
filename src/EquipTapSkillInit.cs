using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// The skills tab: the skills (userData4 4–7: KangTa, x2, GRIGI, x5) with their level labels and
// level-up buttons (etcNumber 1–4), the evolution popups (KangTa 0, GRIGI 1) with their rows.
public class EquipTapSkillInit : MonoBehaviour
{
    public GameObject[] SkillEvo_POPUP;
    public SkillEvoKangTa[] evo_kangTa;
    public SkillEvoGrigi[] evo_grigi;
    public UILabel[] lab_level;
    public EquipmentInfoButton[] bt_lvup;

    void OnEnable()
    {
        EquipTapSkillRefresh();
    }

    // The figures of the levels now, the rows and the evolutions.
    public void EquipTapSkillRefresh()
    {
        GameDatabase.GetInstance().gInfoValue.EverlastingData();
        for (int i = 0; i < lab_level.Length; i++)
        {
            lab_level[i].text = "Lv." + GameDatabase.GetInstance().DictionaryGetData("userData4", 4 + i);
            bt_lvup[i].EquipSkillBtnInfo(4 + i);
        }
        for (int i = 0; i < evo_kangTa.Length; i++)
        {
            evo_kangTa[i].KANGTA();
            evo_grigi[i].GRIGI();
        }
    }
}
