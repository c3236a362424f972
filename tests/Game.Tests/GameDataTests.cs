/*
 * Checks the game's local saves. CsvData's language and its ed record are written encoded to
 * edata.json, or to the player's own <userId>edata.json after a start, and fields missing from
 * that file fall back to defaults. IllustratorClass.IllustState rebuilds userData6 from the
 * userAllData pref. A save through PSD_Save and OnlyPrefsSave is read back by LoadDataBase.
 */
using System;
using System.IO;
using Boomlagoon.JSON;
using Xunit;

public class GameDataTests
{
    [Fact]
    public void CsvDataKeepsLanguageAndLocalDataInTheEncodedFile()
    {
        string dir = TestWorld.New();
        NetworkManager net = TestWorld.Network();
        CsvData data = CsvData.GetInstance();

        // Until a language is set, it is the device's AppCountry.
        Assert.Equal(net.AppCountry(), data.GetLanguage());
        data.SetLanguage("KR");
        Assert.Equal("KR", data.GetLanguage());
        // After SetLanguage("KR"), etc_string row 63 is read from the KR text.
        Assert.Equal("저장 중...", GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[63]);

        CsvData.ed e = data.GetEdata();
        e.dayOfWeek = "Monday";
        e.mainShareOnOff = 1;
        e.roll_combo = 3;
        e.roll_combo_date = "2026-12-1";
        data.SetEdata(e);
        string file = Path.Combine(dir, "edata.json");
        // SetEdata writes the file encoded, so the plain value is absent from the file and only
        // appears after DecodeString.
        Assert.DoesNotContain("Monday", File.ReadAllText(file));
        JSONObject saved = JSONObject.Parse(GameDatabase.DecodeString(File.ReadAllText(file)));
        Assert.Equal("Monday", saved["dayOfWeek"].Str);
        Assert.Equal(3, saved["roll_combo"].Number);

        // The game started again reads the player's file.
        using GameServer.Server server = TestGame.Server();
        // After starting as "e1", the record file name is prefixed with that user id.
        file = Path.Combine(dir, "e1edata.json");
        File.WriteAllText(file, GameDatabase.EncodeString("{\"dayOfWeek\":\"Sunday\",\"mainShareOnOff\":0,\"roll_combo\":7,\"roll_combo_date\":\"2026-12-2\"}"));
        Assert.True(TestGame.Start("e1"));
        // Every field written into e1's file before the start comes back through GetEdata.
        Assert.Equal("Sunday", data.GetEdata().dayOfWeek);
        Assert.Equal(0, data.GetEdata().mainShareOnOff);
        Assert.Equal(7, data.GetEdata().roll_combo);
        Assert.Equal("2026-12-2", data.GetEdata().roll_combo_date);

        // A file holding only mainShareOnOff makes LoadJsonEData fall back to "completion", a
        // roll_combo of 1 and yesterday as the roll_combo_date. That date is written unpadded as
        // year-month-day.
        File.WriteAllText(file, GameDatabase.EncodeString("{\"mainShareOnOff\":1}"));
        data.LoadJsonEData();
        DateTime yesterday = DateTime.Now.AddDays(-1);
        Assert.Equal("completion", data.GetEdata().dayOfWeek);
        Assert.Equal(1, data.GetEdata().roll_combo);
        Assert.Equal(yesterday.Year + "-" + yesterday.Month + "-" + yesterday.Day, data.GetEdata().roll_combo_date);

        // The weekday is worked out from the server time mSvTime, not from the device clock.
        NetworkManager.Instance.mSvTime = 54000;
        Assert.Equal("Friday", data.ToDayOfWeek());
    }

    [Fact]
    public void IllustStateRestoresTheSavedSlotsWithZeroForMissingKeys()
    {
        TestWorld.New();
        GameDatabase db = GameDatabase.GetInstance();
        db.DictionarySetData("userData6", 151, "9");
        // Without a userAllData pref, IllustState leaves the value in memory as it is.
        IllustratorClass.IllustState();
        Assert.Equal("9", db.DictionaryGetData("userData6", 151));

        EncryptedPlayerPrefs.SetString("userAllData", "{\"userData6\":{\"value\":{\"data0\":\"1\",\"data5\":\"2\"}}}");
        // With a pref, userData6 is rebuilt from it: data0 and data5 are restored, and slot 151,
        // which is missing from the pref, becomes "0".
        IllustratorClass.IllustState();
        Assert.Equal("1", db.DictionaryGetData("userData6", 0));
        Assert.Equal("2", db.DictionaryGetData("userData6", 5));
        Assert.Equal("0", db.DictionaryGetData("userData6", 151));
    }

    [Fact]
    public void TheSaveSurvivesOnlyPrefsSaveAndAFreshLoad()
    {
        TestWorld.New();
        GameDatabase db = GameDatabase.GetInstance();
        db.DictionarySetData("userData0", 44, "120");
        db.DictionarySetData("userData6", 3, "1");
        // PSD_Save(5, ...) stores 5, which PotionAll returns after the reload.
        db.gInfoValue.PSD_Save(5, 0, 0, 0, false, false);
        GPGServiceDataManager.OnlyPrefsSave(0);

        // The value in memory is overwritten before LoadDataBase, so reading 120 proves it came
        // from the saved prefs.
        db.DictionarySetData("userData0", 44, "0");
        db.LoadDataBase();
        Assert.Equal("120", db.DictionaryGetData("userData0", 44));
        Assert.Equal(5, db.gInfoValue.PotionAll());
        Assert.Equal("1", db.DictionaryGetData("userData6", 3));
        // Slots never set read "0" after the load.
        Assert.Equal("0", db.DictionaryGetData("userData6", 4));
        Assert.Equal("0", db.DictionaryGetData("userData13", 7));
    }
}
