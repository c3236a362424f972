using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;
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

    public static Object LoadResourcesPrefab(string name) { return Resources.Load(name); }
    public static GameObject LoadPrefab(string name) { return Resources.Load(name) as GameObject; }

    // The save file's and tables' encoding: UTF-8 as hexadecimal.
    public static string EncodeString(string s) { return Convert.ToHexString(Encoding.UTF8.GetBytes(s)); }
    public static string DecodeString(string s) { return Encoding.UTF8.GetString(Convert.FromHexString(s)); }

    // Hides the code's own numbers; it has no decoder here.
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
    // The max level each rebirth rating (juven_rt: F … MAX) starts at.
    public int[] RecoveryLevel = { 0, 100, 200, 300, 400, 600, 800, 1000, 1300, 1600, 2000, 2500 };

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
    // Every save holds userData1 and userData6: the Intro code reads them from it.
    public JSONObject UserDataToJson()
    {
        foreach (string table in new[] { "userData1", "userData6" })
        {
            if (!userData.ContainsKey(table))
            {
                userData[table] = new Dictionary<int, string>();
            }
        }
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

    // Analytics events are logged.
    public void AnalyticsCustomEvent(string eventName) { Debug.Log("Analytics: " + eventName); }
    public void AnalyticsBuySuccess(string productId, string token, string signature) { Debug.Log("Analytics: bought " + productId); }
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
    // The making list shows the material counts: redrawn when it exists (Game scene).
    public void MakingCountRefresh()
    {
        if (GameManager.making_popup != null)
        {
            GameManager.making_popup.m_init.MakingListStart();
        }
    }
    // The Intro scene's notice popup: title, text, OK button and noButton.
    GameObject introNotic;
    UISprite introNoticTitle;
    UILabel introNoticText;
    ButtonMng introNoticOk;

    // Shows the etc_string text like GameManager.NotiTextPopUp; bTag1 is the No button's action,
    // bTag2 the OK button's. Whether the No button shows is left as the caller set it.
    public void IntroNotic(int etc_str_num, string[] inputStr, bool bg, ButtonTag bTag1, ButtonTag bTag2)
    {
        introNoticText.text = StringChangeInput(EtcStringLoad("etc_string", etc_str_num), inputStr);
        introNoticTitle.spriteName = bg ? "POP-up-copy_03" : "POP-up-copy_04";
        ((ButtonMng)noButton).bt = bTag1;
        introNoticOk.bt = bTag2;
        NGUITools.SetActive(introNotic, true);
    }

    // Makes the Intro scene's notice popup under GPGSMng's popup root, closed.
    public void AppStartNotic()
    {
        introNotic = Object.Instantiate(LoadPrefab("popup_intro_notic"));
        introNotic.transform.parent = Singleton<GPGSMng>.GetInstance.popup_root.transform;
        GameManager.PrefabCreatePRSDefalt(introNotic);
        foreach (Transform t in introNotic.GetComponentsInChildren<Transform>())
        {
            switch (t.name)
            {
                case "Sprite_title": introNoticTitle = t.GetComponent<UISprite>(); break;
                case "Label_info": introNoticText = t.GetComponent<UILabel>(); break;
                case "Button_ok": introNoticOk = t.GetComponent<ButtonMng>(); break;
                case "Button_no": noButton = t.GetComponent<ButtonMng>(); break;
            }
        }
        NGUITools.SetActive(introNotic, false);
    }
    // This build's version; the app-init file names the version the server requires.
    public const string AppVer = "1.0.0";

    // Reads the app-init file: a newer required version keeps the update notice up, else the
    // login starts.
    public IEnumerator AppVersion(string url)
    {
        WWW www = new WWW(url, null, null);
        yield return www;
        if (www.error != null)
        {
            IntroNotic(10, null, false, ButtonTag.AppQuit, ButtonTag.IntroNetworkError);
            yield break;
        }
        JSONObject init = JSONObject.Parse(www.text);
        Debug.Log("app version " + AppVer + ", required " + init["version"].Str);
        if (new Version(init["version"].Str) > new Version(AppVer))
        {
            IntroNotic(11, null, false, ButtonTag.AppQuit, ButtonTag.AppVersitonStore);
        }
        else
        {
            Singleton<GPGSMng>.GetInstance.LoginTry();
        }
    }
    public BigInteger GameDatabaseCalculation(string value, BigInteger add) { return new BigInteger(value) + add; }
    // A guest id: "g" and twenty random digits.
    public string CreateTempRandomId()
    {
        StringBuilder id = new StringBuilder("g");
        for (int i = 0; i < 20; i++)
        {
            id.Append(UnityEngine.Random.Range(0, 10));
        }
        return id.ToString();
    }

    // Restores the player's save kept in userAllData and the day-dungeon ingredients.
    public void LoadDataBase()
    {
        userData.Clear();
        if (EncryptedPlayerPrefs.GetString("DayDungeonItem") != string.Empty)
        {
            gInfoValue.DayDungeonItem = JSONObject.Parse(EncryptedPlayerPrefs.GetString("DayDungeonItem"));
        }
        string saved = EncryptedPlayerPrefs.GetString("userAllData");
        if (saved == string.Empty)
        {
            return;
        }
        JSONObject all = JSONObject.Parse(saved);
        foreach (KeyValuePair<string, JSONValue> table in all)
        {
            foreach (KeyValuePair<string, JSONValue> slot in table.Value.Obj["value"].Obj)
            {
                DictionarySetData(table.Key, int.Parse(slot.Key.Substring(4)), slot.Value.Str);
            }
        }
        IllustratorClass.IllustState();
    }

    // Intro texts, kept in IntroTextData once read.
    public string IntroTextLoad(int index)
    {
        if (IntroTextData == null)
        {
            IntroTextData = gInfoValue.GetTxtFileData("intro_text");
        }
        return ((string[])IntroTextData)[index];
    }
    // The sword atlases hold sprites 1–130; the levels above 130 (up to DataCount.DC_SwordMax, 260)
    // show those sprites again on the larger hero.
    public int SsSwordLvAtlasLv(int swordLevel)
    {
        return swordLevel > 130 ? swordLevel - 130 : swordLevel;
    }
    // Row <chapter> of story_text holds the chapter's page texts split by '|'; a missing text is "null".
    public string StoryChapterTextLoad(int chapter, int textIdx)
    {
        string[] texts = gInfoValue.GetTxtFileData("story_text")[chapter].Split('|');
        return textIdx < texts.Length && texts[textIdx] != "" ? texts[textIdx] : "null";
    }
}
