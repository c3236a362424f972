using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class GameInfoValue
{
    public GameInfoValue() { throw new System.NotImplementedException(); }
    public string[] GetTxtFileData(string table) { throw new System.NotImplementedException(); }
    public void PSD_Counsume(int potion, int ston, int diamond, int highSton, bool save) { throw new System.NotImplementedException(); }
    public void PSD_Save(int potion, int ston, int diamond, int highSton, bool b1, bool b2) { throw new System.NotImplementedException(); }
    public int mi_sword_limit;
    public object dic_data1;
    public JSONObject DayDungeonItem;
    public void InitFieldMonsterCount() { throw new System.NotImplementedException(); }
    public JSONObject BigMonsterHp300;
    public JSONObject BigMonsterHp500;
    public JSONObject BigMonsterHp600;
    public void SettingFamilyDamage() { throw new System.NotImplementedException(); }
    public int PotionAll() { throw new System.NotImplementedException(); }
    public int StonAll() { throw new System.NotImplementedException(); }
    public int DiamondAll() { throw new System.NotImplementedException(); }
    public int HighStonAll() { throw new System.NotImplementedException(); }
    public void SetQuestCountAdd(int questIdx) { throw new System.NotImplementedException(); }
    public void Equip() { throw new System.NotImplementedException(); }
    public int EquipmentCount;
    public void DecoCounsume(long amount) { throw new System.NotImplementedException(); }
    public void EverlastingData() { throw new System.NotImplementedException(); }
    public int EquipmentSkillMaxLv;
    public int EquipmentAttackMaxLv;
    public int Equipment_KG_EvoMaxLevel;
    public bool MindFinger;
    public bool MagicFinger;
    public float mAutoAttackSpd;
    public float GetSwordMinDmg(int swordType) { throw new System.NotImplementedException(); }
    public float GetSwordMaxDmg(int swordType) { throw new System.NotImplementedException(); }
    public float mDamagePoint;
    public float mCriticalDmg;
    public float Jewelry4_Ability() { throw new System.NotImplementedException(); }
    public float mCritical;
    public int MaxOoraSelect;
    public float[] mSkillPercent;
    public float xSkl_family_x;
    public long[] mFamilyDmg;
    public int MapRotateMapNumberAndMeter() { throw new System.NotImplementedException(); }
    public void SettingSwordDamage(int type) { throw new System.NotImplementedException(); }
    public int[] JuvenInfo(int maxLv) { throw new System.NotImplementedException(); }
    public int DayOfSundayTime() { throw new System.NotImplementedException(); }
}
