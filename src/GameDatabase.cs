using System.Collections;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class GameDatabase
{
    public static GameDatabase GetInstance() { throw new System.NotImplementedException(); }
    public static StringBuilder sb;
    public static Object LoadResourcesPrefab(string name) { throw new System.NotImplementedException(); }
    public static GameObject LoadPrefab(string name) { throw new System.NotImplementedException(); }
    public static string DecodeString(string s) { throw new System.NotImplementedException(); }
    public static string EncodeString(string s) { throw new System.NotImplementedException(); }
    public static string DecodeShakeString(string s) { throw new System.NotImplementedException(); }
    public static string EtcStringLoad(string table, int index) { throw new System.NotImplementedException(); }
    public static string pathForDocumentsFile(string fileName) { throw new System.NotImplementedException(); }
    public static BigInteger GameDatabaseConvertBigIntegerMoney(string money) { throw new System.NotImplementedException(); }
    public GameInfoValue gInfoValue;
    public PetDataDicReturn pDataReturn;
    public RelicsDataReturn rDataReturn;
    public object IntroTextData;
    public object j_InAppBuyPriceText;
    public Component noButton;
    public int chuchun;
    public int[] RecoveryLevel;
    public string DictionaryGetData(string table, int index) { throw new System.NotImplementedException(); }
    public void DictionarySetData(string table, int index, string value) { throw new System.NotImplementedException(); }
    public string StringChangeInput(string text, string[] inputs = null) { throw new System.NotImplementedException(); }
    public void AnalyticsCustomEvent(string eventName) { throw new System.NotImplementedException(); }
    public void AnalyticsBuySuccess(string productId, string token, string signature) { throw new System.NotImplementedException(); }
    public bool IsDeviceAppInstalled() { throw new System.NotImplementedException(); }
    public void Hackprogram() { throw new System.NotImplementedException(); }
    public void MakingCountRefresh() { throw new System.NotImplementedException(); }
    public void IntroNotic(int etc_str_num, string[] inputStr, bool bg, ButtonTag bTag1, ButtonTag bTag2) { throw new System.NotImplementedException(); }
    public void AppStartNotic() { throw new System.NotImplementedException(); }
    public IEnumerator AppVersion(string url) { throw new System.NotImplementedException(); }
    public BigInteger GameDatabaseCalculation(string value, BigInteger add) { throw new System.NotImplementedException(); }
    public string CreateTempRandomId() { throw new System.NotImplementedException(); }
    public void LoadDataBase() { throw new System.NotImplementedException(); }
    public string IntroTextLoad(int index) { throw new System.NotImplementedException(); }
    public string StoryChapterTextLoad(int chapter, int textIdx) { throw new System.NotImplementedException(); }
    public int SsSwordLvAtlasLv(int swordLevel) { throw new System.NotImplementedException(); }
}
