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
        for (int i = 0; i < 25; i++)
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
            GPGServiceDataManager.OnlyPrefabSave(0);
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
    public void SettingSwordDamage(int type) { throw new System.NotImplementedException(); }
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
