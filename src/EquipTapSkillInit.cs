using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class EquipTapSkillInit
{
    public GameObject[] SkillEvo_POPUP;
    public void EquipTapSkillRefresh() { throw new System.NotImplementedException(); }
    public SkillEvoKangTa[] evo_kangTa;
    public SkillEvoGrigi[] evo_grigi;
}
