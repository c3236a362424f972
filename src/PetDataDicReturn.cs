using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// The pet's damage figures, worked out with the swords (GameInfoValue.SettingSwordDamage).
public class PetDataDicReturn
{
    public PetDataDicReturn() { }
    public long mPetDefaltDmg;
    public long mPetBossDmg;
    public float pocketAttackSpd;
    public float mPetBossCnt;
}
