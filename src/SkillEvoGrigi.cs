using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class SkillEvoGrigi
{
    public void GRIGI() { throw new System.NotImplementedException(); }
}
