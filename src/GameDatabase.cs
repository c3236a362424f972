using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class GameDatabase
{
    static GameDatabase m_Instance = null;
    public static StringBuilder sb = new StringBuilder();

    // The player's save: table ("userData0", "userData1", …) → slot → value.
    Dictionary<string, Dictionary<int, string>> userData = new Dictionary<string, Dictionary<int, string>>();

    public static GameDatabase GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new GameDatabase();
        }
        return m_Instance;
    }

    public static UnityEngine.Object LoadResourcesPrefab(string name) { return Resources.Load(name); }
    public static GameObject LoadPrefab(string name) { return Resources.Load(name) as GameObject; }

    // The save file's and tables' encoding: UTF-8 as hexadecimal.
    public static string EncodeString(string s) { return Convert.ToHexString(Encoding.UTF8.GetBytes(s)); }
    public static string DecodeString(string s) { return Encoding.UTF8.GetString(Convert.FromHexString(s)); }

    // Hides the code's own numbers: by the owner's rule it has no decoder here.
    public static string DecodeShakeString(string s)
    {
        throw new NotSupportedException("DecodeShakeString has no decoder");
    }

    public static string EtcStringLoad(string table, int index)
    {
        return GetInstance().gInfoValue.GetTxtFileData(table)[index].Replace("\\n", "\n");
    }

    public static string pathForDocumentsFile(string fileName)
    {
        return System.IO.Path.Combine(Application.persistentDataPath, fileName);
    }

    public static BigInteger GameDatabaseConvertBigIntegerMoney(string money) { return new BigInteger(money); }
    public GameInfoValue gInfoValue = new GameInfoValue();
    public PetDataDicReturn pDataReturn = new PetDataDicReturn();
    public RelicsDataReturn rDataReturn = new RelicsDataReturn();
    public object IntroTextData;
    public object j_InAppBuyPriceText;
    public Component noButton;
    public int chuchun;
    public int[] RecoveryLevel;

    // A slot never written reads "0".
    public string DictionaryGetData(string table, int index)
    {
        Dictionary<int, string> t;
        string value;
        return userData.TryGetValue(table, out t) && t.TryGetValue(index, out value) ? value : "0";
    }

    public void DictionarySetData(string table, int index, string value)
    {
        if (!userData.ContainsKey(table))
        {
            userData[table] = new Dictionary<int, string>();
        }
        userData[table][index] = value;
    }

    // The save as userAllData holds it: {"userData0":{"value":{"data0":"…", …}}, …}.
    public JSONObject UserDataToJson()
    {
        JSONObject all = new JSONObject();
        foreach (KeyValuePair<string, Dictionary<int, string>> table in userData)
        {
            JSONObject values = new JSONObject();
            foreach (KeyValuePair<int, string> slot in table.Value)
            {
                values.Add("data" + slot.Key, slot.Value);
            }
            JSONObject value = new JSONObject();
            value.Add("value", values);
            all.Add(table.Key, value);
        }
        all.Add("DayDungeonItem", gInfoValue.DayDungeonItem);
        return all;
    }

    // {0}, {1}… are filled in order; null inputs leave the text.
    public string StringChangeInput(string text, string[] inputs = null)
    {
        if (inputs == null)
        {
            return text;
        }
        for (int i = 0; i < inputs.Length; i++)
        {
            text = text.Replace("{" + i + "}", inputs[i]);
        }
        return text;
    }

    public void AnalyticsCustomEvent(string eventName) { throw new System.NotImplementedException(); }
    public void AnalyticsBuySuccess(string productId, string token, string signature) { throw new System.NotImplementedException(); }
    // Packages of the known cheat apps.
    static readonly string[] cheatApps = { "catch_.me_.if_.you_.can_", "com.cih.game_cih", "org.sbtools.gamehack", "idv.aqua.bulldog" };

    // True when the device has one of the known cheat apps installed.
    public bool IsDeviceAppInstalled()
    {
        foreach (string app in cheatApps)
        {
            if (Array.IndexOf(Application.installedPackages, app) >= 0)
            {
                return true;
            }
        }
        return false;
    }

    // Shows the notice and quits.
    public void Hackprogram()
    {
        GameManager.gm.NotiTextPopUp(575, null, ButtonTag.AppQuit, false);
        Application.Quit();
    }
    public void MakingCountRefresh() { throw new System.NotImplementedException(); }
    public void IntroNotic(int etc_str_num, string[] inputStr, bool bg, ButtonTag bTag1, ButtonTag bTag2) { throw new System.NotImplementedException(); }
    public void AppStartNotic() { throw new System.NotImplementedException(); }
    public IEnumerator AppVersion(string url) { throw new System.NotImplementedException(); }
    public BigInteger GameDatabaseCalculation(string value, BigInteger add) { return new BigInteger(value) + add; }
    public string CreateTempRandomId() { throw new System.NotImplementedException(); }

    // Restores the player's save kept in userAllData.
    public void LoadDataBase()
    {
        userData.Clear();
        string saved = EncryptedPlayerPrefs.GetString("userAllData");
        if (saved == string.Empty)
        {
            return;
        }
        JSONObject all = JSONObject.Parse(saved);
        foreach (KeyValuePair<string, JSONValue> table in all)
        {
            if (table.Key == "DayDungeonItem")
            {
                gInfoValue.DayDungeonItem = table.Value.Obj;
                continue;
            }
            foreach (KeyValuePair<string, JSONValue> slot in table.Value.Obj["value"].Obj)
            {
                DictionarySetData(table.Key, int.Parse(slot.Key.Substring(4)), slot.Value.Str);
            }
        }
        if (all.ContainsKey("userData6"))
        {
            IllustratorClass.IllustState();
        }
    }

    public string IntroTextLoad(int index) { throw new System.NotImplementedException(); }
    public string StoryChapterTextLoad(int chapter, int textIdx) { throw new System.NotImplementedException(); }
    public int SsSwordLvAtlasLv(int swordLevel) { throw new System.NotImplementedException(); }
}
