/*
 * Keeps a small per-user record in a static field and in a JSON file in the documents folder. The
 * record holds a day name, a share flag, a roll combo count and its date, and the file is named
 * after the user id or, failing that, a fallback save id. LoadJsonEData decodes the file and fills
 * missing keys with defaults. SetEdata replaces the record, and DataSave encodes and rewrites the
 * file. The language choice is kept apart in EncryptedPlayerPrefs.
 */
using UnityEngine;
using System;

using LitJson;

public class CsvData
{
	const string fileName = "edata.json";
	
	static CsvData m_Instance = null;
	/// <summary>
	/// Static, so all CsvData instances share one record. GetEdata hands back a struct copy, so
	/// edits only persist through SetEdata.
	/// </summary>
	static ed eData = new ed();
	
	// 로컬 데이터
	public struct ed
	{
		public string dayOfWeek;
		public int mainShareOnOff;
		public int roll_combo;
        public string roll_combo_date;
	}

	public static CsvData GetInstance()
	{
		if(m_Instance ==null)
		{
			m_Instance = new CsvData();
		}
		return m_Instance;
	}

    // 언어
    public void SetLanguage(string lang)
    {
        EncryptedPlayerPrefs.SetString("language", lang);
    }
    public string GetLanguage()
    {
        string lang = EncryptedPlayerPrefs.GetString("language");
        // Without a saved choice, the app country is returned but not stored.
        if (lang == string.Empty) { lang = NetworkManager.Instance.AppCountry(); }
        return lang;
    }

    public ed GetEdata(){ return eData; }
	public void SetEdata(ed _e)
	{
		eData = _e; 
		// An empty day name is filled with today's before saving. EDInit saves too, so in that
		// case the file is written twice.
		if (string.IsNullOrEmpty(eData.dayOfWeek)) { EDInit(); }
		DataSave();
	}

	public string ToDayOfWeek()
	{
        // Server seconds are added to 1970-01-01 09:00, nine hours after the Unix epoch, and the
        // weekday name comes from that result.
        System.DateTime origin = System.DateTime.Parse("1970-01-01 09:00:00");
        System.DateTime dt = origin.AddSeconds(double.Parse(NetworkManager.Instance.mSvTime.ToString()));

		return dt.DayOfWeek.ToString();
	}
	void EDInit()
	{
		eData.dayOfWeek = ToDayOfWeek();

		DataSave ();
	}

	public void LoadJsonEData()
	{
        string tSaveId = NetworkManager.Instance.UserId();
        if (tSaveId == string.Empty) { tSaveId = NetworkManager.Instance.ClaSaveId(); }

		bool exist = System.IO.File.Exists(GameDatabase.pathForDocumentsFile(tSaveId + fileName));
		if(exist)
		{
			string _str =  System.IO.File.ReadAllText(GameDatabase.pathForDocumentsFile(tSaveId + fileName));
			
			JsonData js = JsonMapper.ToObject(GameDatabase.DecodeString(_str));
			
			ParsingJsonData(js);
		}
	}
	
	void ParsingJsonData(JsonData jd)
	{
		Boomlagoon.JSON.JSONObject JJD = Boomlagoon.JSON.JSONObject.Parse(jd.ToJson ());

		// Missing keys fall back to "completion", 0, 1 and yesterday's local date. The date is
		// written as year-month-day without zero padding, so month 3 day 9 ends in "-3-9".
		eData.dayOfWeek = (JJD.ContainsKey("dayOfWeek"))? JJD["dayOfWeek"].Str : "completion";
        eData.mainShareOnOff = (JJD.ContainsKey("mainShareOnOff")) ? (int)JJD["mainShareOnOff"].Number : 0;
        eData.roll_combo = (JJD.ContainsKey("roll_combo")) ? (int)JJD["roll_combo"].Number : 1;
        if (!JJD.ContainsKey("roll_combo_date"))
        {
            System.DateTime yesterday = System.DateTime.Now.AddDays(-1);
            eData.roll_combo_date = yesterday.Year + "-" + yesterday.Month + "-" + yesterday.Day;
        }
        else
        {
            eData.roll_combo_date = JJD["roll_combo_date"].Str;
        }
    }
	
	public void DataSave()
	{
        string tSaveId = NetworkManager.Instance.UserId();
        if (tSaveId == string.Empty) { tSaveId = NetworkManager.Instance.ClaSaveId(); }

        JsonData json = (JsonData)JsonMapper.ToJson(eData);
		
		System.IO.File.WriteAllText(GameDatabase.pathForDocumentsFile(tSaveId + fileName), GameDatabase.EncodeString(json.ToString()));
    }
}
