using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class PetDataDicReturn
{
    public PetDataDicReturn() { }
    public long mPetDefaltDmg;
    public long mPetBossDmg;
    public float pocketAttackSpd;
    public float mPetBossCnt;
}
