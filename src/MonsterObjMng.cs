using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class MonsterObjMng
{
    public int enemy_num;
    public BigInteger enemy_hp;
    public BigInteger defalt_hp;
    public int moveposNum;
    public void SpriteColorAurasPosion() { throw new System.NotImplementedException(); }
    public void SpriteColorAurasPosionDefalt() { throw new System.NotImplementedException(); }
}
