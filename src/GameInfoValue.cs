using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class GameInfoValue
{
    // The currencies' slots in userData0: stones 4 (EquipmentInfoButton reads them there),
    // diamonds 44 (GameManager reads them there), potions 2 and high stones 3.
    const int SlotPotion = 2;
    const int SlotHighSton = 3;
    const int SlotSton = 4;
    const int SlotDiamond = 44;

    Dictionary<string, string[]> txtFiles = new Dictionary<string, string[]>();

    public GameInfoValue()
    {
        // The day-dungeon ingredients 0–24, none held yet.
        JSONArray items = new JSONArray();
        for (int i = 0; i < (int)DataCount.DC_DayDungeonItemCount; i++)
        {
            JSONObject item = new JSONObject();
            item.Add("i_idx", i);
            item.Add("i_cnt", "0");
            items.Add(item);
        }
        JSONObject dayItem = new JSONObject();
        dayItem.Add("Item", items);
        DayDungeonItem = new JSONObject();
        DayDungeonItem.Add("DayDungeonItem", dayItem);
    }

    // Rows of Resources/TextFile/<table>_<kr|en|cn>.txt for the language, else <table>.txt.
    public string[] GetTxtFileData(string table)
    {
        string[] rows;
        if (!txtFiles.TryGetValue(table, out rows))
        {
            string lang = CsvData.GetInstance().GetLanguage();
            string suffix = lang == "KR" ? "_kr" : lang == "CN" ? "_cn" : "_en";
            TextAsset text = (Resources.Load("TextFile/" + table + suffix) ?? Resources.Load("TextFile/" + table)) as TextAsset;
            rows = text.text.Replace("\r", "").Split('\n');
            txtFiles[table] = rows;
        }
        return rows;
    }

    public void PSD_Counsume(int potion, int ston, int diamond, int highSton, bool save)
    {
        PSD_Save(-potion, -ston, -diamond, -highSton, save, false);
    }

    // Adds the amounts; save keeps the save, send also sends the user info to the server.
    public void PSD_Save(int potion, int ston, int diamond, int highSton, bool save, bool send)
    {
        AddCurrency(SlotPotion, potion);
        AddCurrency(SlotSton, ston);
        AddCurrency(SlotDiamond, diamond);
        AddCurrency(SlotHighSton, highSton);
        if (save)
        {
            GPGServiceDataManager.OnlyPrefsSave(0);
        }
        if (send)
        {
            NetworkManager.Instance.UserInfoSender();
        }
    }

    static int Currency(int slot) { return int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData0", slot)); }

    static void AddCurrency(int slot, int amount)
    {
        GameDatabase.GetInstance().DictionarySetData("userData0", slot, (Currency(slot) + amount).ToString());
    }
    public int mi_sword_limit;
    public object dic_data1;
    public JSONObject DayDungeonItem;
    // A new player's map starts at its first monster.
    public void InitFieldMonsterCount()
    {
        if (GameDatabase.GetInstance().DictionaryGetData("userData1", 2) == "0")
        {
            GameDatabase.GetInstance().DictionarySetData("userData1", 2, "1");
        }
    }
    public JSONObject BigMonsterHp300;
    public JSONObject BigMonsterHp500;
    public JSONObject BigMonsterHp600;
    // Each owned family member's damage by f_idx (0 for the rest): 10 × (rating + 1) × ever level,
    // 10% more a money level.
    public void SettingFamilyDamage()
    {
        mFamilyDmg = new long[FamilyClass.json_family_info.Length];
        for (int i = 0; i < FamilyClass.json_sv_data_family.Length; i++)
        {
            JSONObject obj = FamilyClass.json_sv_data_family[i].Obj;
            int f_idx = int.Parse(obj["f_idx"].Str);
            int rating = int.Parse(FamilyClass.FamilyInfo(f_idx)["f_rating"].Str);
            mFamilyDmg[f_idx] = (long)(10 * (rating + 1) * int.Parse(obj["f_p_level"].Str) * System.Math.Pow(1.1, int.Parse(obj["f_level"].Str) - 1));
        }
    }
    public int PotionAll() { return Currency(SlotPotion); }
    public int StonAll() { return Currency(SlotSton); }
    public int DiamondAll() { return Currency(SlotDiamond); }
    public int HighStonAll() { return Currency(SlotHighSton); }
    // One more toward today's quest questIdx: its entry in ToDayQuestClass.json_today_quest
    // ({"q_idx", "q_count"}) counts up.
    public void SetQuestCountAdd(int questIdx)
    {
        JSONArray quests = ToDayQuestClass.json_today_quest;
        for (int i = 0; quests != null && i < quests.Length; i++)
        {
            if (quests[i].Obj["q_idx"].Str == questIdx.ToString())
            {
                quests[i].Obj["q_count"] = (int.Parse(quests[i].Obj["q_count"].Str) + 1).ToString();
            }
        }
    }
    // The figures the damage reads, from the save: the sword's level (userData0[0]), the upgrade
    // levels (userData4: parts 0–3 hat, armor, gloves, shoes; skills 4–7 KangTa, x2, GRIGI, x5;
    // their evolutions 8–11; the attack-speed skill 12), the everlasting stats (userData16 0–8),
    // the deco points (userData0[6]), the pet's size (userData0[7]) and the damage plus
    // (userData0[8]). Equip and EverlastingData work them out again after a change.
    public void Equip()
    {
        SettingSwordDamage(0);
        SettingSwordDamage(1);
        GameManager.gm.attack_cri_Dmg = AttackDps.CriticalAttackDamage();
    }
    public int EquipmentCount = 4;
    public void DecoCounsume(long amount)
    {
        GameDatabase.GetInstance().DictionarySetData("userData0", 6, (Level("userData0", 6) - amount).ToString());
    }
    // Critical chance 10% + 0.1% a level of stat 1, critical damage ×(1 + 1% a level of stat 2), an
    // auto attack each 1 / (1 + 1% a level of stat 3) seconds, the family's share of the attack
    // items 1% a level of stat 4; each skill 1% a level (mSkillPercent: KangTa, x2, GRIGI, x5,
    // attack speed). Then the swords.
    public void EverlastingData()
    {
        mCritical = 10f + 0.1f * Level("userData16", 1);
        mCriticalDmg = 1f + 0.01f * Level("userData16", 2);
        mAutoAttackSpd = 1f / (1f + 0.01f * Level("userData16", 3));
        xSkl_family_x = 0.01f * Level("userData16", 4);
        int[] skill = { 4, 5, 6, 7, 12 };
        for (int i = 0; i < skill.Length; i++)
        {
            mSkillPercent[i] = 0.01f * Level("userData4", skill[i]);
        }
        Equip();
    }
    public int EquipmentSkillMaxLv = (int)DataCount.DC_EquipmentMax;
    public int EquipmentAttackMaxLv = (int)DataCount.DC_KANGTA_DefaultMaxLv;
    // An evolution on a skill at its max level: the two together stay within equipSkill_price.
    public int Equipment_KG_EvoMaxLevel = 200;
    public bool MindFinger;
    public bool MagicFinger;
    public float mAutoAttackSpd = 1f;
    float[] swordMin = new float[2];
    float[] swordMax = new float[2];
    public float GetSwordMinDmg(int swordType) { return swordMin[swordType]; }
    public float GetSwordMaxDmg(int swordType) { return swordMax[swordType]; }
    // 100 a level of the damage plus, on both rolls.
    public float mDamagePoint;
    public float mCriticalDmg = 1f;
    // No jewel of kind 4 is worn in this part: its critical share stays whole.
    public float Jewelry4_Ability() { return 1f; }
    public float mCritical = 10f;
    public int MaxOoraSelect = 1;
    public float[] mSkillPercent = new float[5];
    public float xSkl_family_x;
    public long[] mFamilyDmg;
    // The player's meter from the map progress in userData1: rotation [0], map 0–4 [1] and
    // monster 1–20 [2], twenty meters a map.
    public int MapRotateMapNumberAndMeter()
    {
        GameDatabase db = GameDatabase.GetInstance();
        int rotation = int.Parse(db.DictionaryGetData("userData1", 0));
        int map = int.Parse(db.DictionaryGetData("userData1", 1));
        int monster = int.Parse(db.DictionaryGetData("userData1", 2));
        return (rotation * 5 + map) * 20 + monster;
    }
    // Sword set type (0 the field's, 1 the day dungeon's): min 10 × 1.1^(level - 1), max 1.5 × min,
    // each +1% a part level, a level of everlasting stat 0 and, on the field, a collected boss. The
    // pet throws 0.5 a second for (10% + 1% a size level and a level of stat 5) of the field's
    // average, three times that on the boss, one monster in 20.
    public void SettingSwordDamage(int type)
    {
        int pc = Level("userData16", 0);
        for (int i = 0; i < EquipmentCount; i++)
        {
            pc += Level("userData4", i);
        }
        for (int i = 0; type == 0 && i < MonsterClass.bossCollectionList.Length; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                pc += MonsterClass.bossCollectionList[i].Obj["map_num" + j].Str == "1" ? 1 : 0;
            }
        }
        swordMin[type] = 10f * Mathf.Pow(1.1f, System.Math.Max(1, Level("userData0", 0)) - 1) * (1f + 0.01f * pc);
        swordMax[type] = 1.5f * swordMin[type];
        mDamagePoint = 100 * Level("userData0", 8);
        PetDataDicReturn pet = GameDatabase.GetInstance().pDataReturn;
        pet.mPetDefaltDmg = (long)((swordMin[0] + swordMax[0]) / 2f * (0.1f + 0.01f * (Level("userData0", 7) + Level("userData16", 5))));
        pet.mPetBossDmg = 3 * pet.mPetDefaltDmg;
        pet.pocketAttackSpd = 0.5f;
        pet.mPetBossCnt = 5f;
    }
    static int Level(string table, int slot) { return int.Parse(GameDatabase.GetInstance().DictionaryGetData(table, slot)); }
    // Days left to Sunday on the server's day (counted from 09:00 as CsvData.ToDayOfWeek counts
    // it); 0 on Sunday.
    public int DayOfSundayTime()
    {
        System.DateTime day = new System.DateTime(1970, 1, 1, 9, 0, 0).AddSeconds(NetworkManager.Instance.mSvTime);
        return (7 - (int)day.DayOfWeek) % 7;
    }
    // The rebirth rating of a max level (-1: the player's, userData0[22]): [its juven_rt row, the
    // max level the next rating starts at (MAX's own at MAX), the reward count, one per rating].
    public int[] JuvenInfo(int maxLv)
    {
        int[] lv = GameDatabase.GetInstance().RecoveryLevel;
        if (maxLv < 0)
            maxLv = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData0", 22));
        int r = 0;
        while (r + 1 < lv.Length && lv[r + 1] <= maxLv)
            r++;
        return new int[] { r, lv[System.Math.Min(r + 1, lv.Length - 1)], r + 1 };
    }
}
