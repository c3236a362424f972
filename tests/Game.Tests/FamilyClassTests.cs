/*
 * Calls FamilyClass and CsvRowAurora statics directly on hand-built JSON, without a scene. Units
 * wraps unit objects in an array. Unit writes one unit with its index, money level, ever level, a
 * zero count and an optional use. The static state each test sets is what the following calls
 * read.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;
using Xunit;

public class FamilyClassTests
{
    static JSONArray Units(string items) { return JSONObject.Parse("{\"l\":[" + items + "]}")["l"].Array; }

    static string Unit(int idx, int level, int pLevel, string use)
    {
        return "{\"f_idx\":\"" + idx + "\",\"f_level\":\"" + level + "\",\"f_p_level\":\"" + pLevel + "\",\"f_count\":\"0\""
            + (use == null ? "" : ",\"f_use\":\"" + use + "\"") + "}";
    }

    [Fact]
    public void SlotsFollowTheUnitsFieldUseInKeyOrder()
    {
        FamilyClass.f_field_slot.Clear();
        FamilyClass.json_sv_data_family = Units(Unit(12, 5, 2, "3") + "," + Unit(4, 9, 1, "1") + ","
            + Unit(7, 1, 1, "0") + "," + Unit(8, 1, 1, "7") + "," + Unit(9, 1, 1, null));
        FamilyClass.SettingSlot();

        // Six slots exist. Units 7, 8 and 9 (use 0, use 7 and no use) are left out. The rest come
        // back as slot, index, level and ever level, in slot order.
        Assert.Equal(6, FamilyClass.f_field_slot.Count);
        List<int[]> set = FamilyClass.SetList();
        Assert.Equal(2, set.Count);
        Assert.Equal(new[] { 1, 4, 9, 1 }, set[0]);
        Assert.Equal(new[] { 3, 12, 5, 2 }, set[1]);

        // A slot that no unit names any more keeps what it held.
        FamilyClass.json_sv_data_family = Units(Unit(4, 9, 1, "1"));
        FamilyClass.SettingSlot();
        Assert.Equal(2, FamilyClass.SetList().Count);
    }

    [Fact]
    public void LevelsAreCappedAndTheCapIsWrittenBack()
    {
        FamilyClass.json_sv_data_family = Units(Unit(1, 250, 12, "0") + "," + Unit(2, 7, 4, "0"));

        // The ever level is capped at 10 and the money level at 200, and each cap is written back
        // into the unit. An unknown index gives −1.
        Assert.Equal(10, FamilyClass.GetEverLevel(1));
        Assert.Equal("10", FamilyClass.GetFamilyData(1)["f_p_level"].Str);
        Assert.Equal(4, FamilyClass.GetEverLevel(2));
        Assert.Equal(-1, FamilyClass.GetEverLevel(3));

        Assert.Equal(200, FamilyClass.GetMoneyLevel(1));
        Assert.Equal("200", FamilyClass.GetFamilyData(1)["f_level"].Str);
        Assert.Equal(7, FamilyClass.GetMoneyLevel(2));
        Assert.Equal(-1, FamilyClass.GetMoneyLevel(3));
    }

    [Fact]
    public void RatingNumbersMapToLettersWithCAsDefault()
    {
        string[] letters = { "C", "B", "A", "S", "SS", "C", "C" };
        int[] numbers = { 0, 1, 2, 3, 4, 5, -1 };
        for (int i = 0; i < numbers.Length; i++)
        {
            Assert.Equal(letters[i], FamilyClass.FamilyRatingAbphabet(numbers[i]));
        }
    }

    [Fact]
    public void CountStateSubtractsThePassedStepsUntilLevelTen()
    {
        // Rating 1's steps are 2, 5, 8 and so on, up to 29.
        for (int k = 0; k < 10; k++) { FamilyClass.ever_up_count[1, k] = 2 + 3 * k; }
        JSONObject rating = JSONObject.Parse("{\"f_rating\":\"1\"}");

        // Level 3 has passed steps 0 and 1 (2 + 5) and now needs step 2 (8).
        Assert.Equal(new[] { 13, 8 }, FamilyClass.aNowCountState(JSONObject.Parse("{\"f_p_level\":\"3\",\"f_count\":\"20\"}"), rating));
        // At level 1 nothing is subtracted and step 0 (2) is needed. At level 10 there is no next
        // step, so the result is null.
        Assert.Equal(new[] { 20, 2 }, FamilyClass.aNowCountState(JSONObject.Parse("{\"f_p_level\":\"1\",\"f_count\":\"20\"}"), rating));
        Assert.Null(FamilyClass.aNowCountState(JSONObject.Parse("{\"f_p_level\":\"10\",\"f_count\":\"20\"}"), rating));
    }

    [Fact]
    public void AuroraUpgradeGoldScalesTheTableCostByTenToTheThirteenth()
    {
        // 3 becomes 3 × 10^13. A 15-digit cost is scaled the same way, well past the range of a
        // long.
        Assert.Equal("30000000000000", CsvRowAurora.GetUpgradeGold("3").ToString());
        Assert.Equal("1234567890123450000000000000", CsvRowAurora.GetUpgradeGold("123456789012345").ToString());
    }
}
