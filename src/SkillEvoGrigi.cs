using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// A GRIGI evolution row (userData4 10 or 11, on the GRIGI skill, userData4 6).
public class SkillEvoGrigi : MonoBehaviour
{
    public int idx;
    public UILabel lab_level;
    public EquipmentInfoButton bt_up;
    public GRIGI_State state;

    public void GRIGI()
    {
        state = EvoRow(6, idx, lab_level, bt_up) ? GRIGI_State.ON : GRIGI_State.OFF;
    }

    // Shows an evolution's level; it is open (its button's etcNumber idx, else -1) once the skill
    // is at its max level and the evolution below its own.
    public static bool EvoRow(int skill, int idx, UILabel lab, EquipmentInfoButton bt)
    {
        GameDatabase db = GameDatabase.GetInstance();
        int lv = int.Parse(db.DictionaryGetData("userData4", idx));
        bool on = int.Parse(db.DictionaryGetData("userData4", skill)) >= db.gInfoValue.EquipmentAttackMaxLv && lv < db.gInfoValue.Equipment_KG_EvoMaxLevel;
        lab.text = "Lv." + lv;
        bt.etcNumber = on ? idx : -1;
        return on;
    }
}
