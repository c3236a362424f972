using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// A KangTa evolution row (userData4 8 or 9, on the KangTa skill, userData4 4).
public class SkillEvoKangTa : MonoBehaviour
{
    public int idx;
    public UILabel lab_level;
    public EquipmentInfoButton bt_up;
    public KANGTA_State state;

    public void KANGTA()
    {
        state = SkillEvoGrigi.EvoRow(4, idx, lab_level, bt_up) ? KANGTA_State.ON : KANGTA_State.OFF;
    }
}
