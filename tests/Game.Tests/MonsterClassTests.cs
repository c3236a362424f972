/*
 * Checks the static boss collection lookups of MonsterClass. bc_expMapRot holds the rotation where
 * each group starts, and the last value marks the end of the last group. bossCollectionList holds
 * three server entries whose map_num0 to map_num4 mark collected bosses. Lookups first map a
 * rotation to its group start, then read that group's entry.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;
using Xunit;

public class MonsterClassTests
{
    public MonsterClassTests()
    {
        // xUnit builds a new instance for each test, so this constructor rebuilds the static
        // tables before every test.
        if (GameDatabase.sb == null) { GameDatabase.sb = new System.Text.StringBuilder(); }
        MonsterClass.bc_expMapRot.Clear();
        MonsterClass.BossCollectionExp();
        // Collected bosses as the server's list holds them: group starts 36, 0 and 169.
        MonsterClass.bossCollectionList = JSONObject.Parse("{\"l\":["
            + "{\"map_idx\":\"36\",\"map_num0\":\"1\",\"map_num1\":\"0\",\"map_num2\":\"1\",\"map_num3\":\"0\",\"map_num4\":\"0\"},"
            + "{\"map_idx\":\"0\",\"map_num0\":\"0\",\"map_num1\":\"0\",\"map_num2\":\"1\",\"map_num3\":\"0\",\"map_num4\":\"1\"},"
            + "{\"map_idx\":\"169\",\"map_num0\":\"0\",\"map_num1\":\"0\",\"map_num2\":\"0\",\"map_num3\":\"0\",\"map_num4\":\"0\"}]}")["l"].Array;
    }

    [Fact]
    public void BossCollectionGroupsFollowTheExponentialStarts()
    {
        // There are twelve values, eleven group starts plus an end, and each gap is at least as
        // large as the one before it.
        Assert.Equal(new[] { 0, 1, 2, 4, 7, 12, 21, 36, 60, 101, 169, 284 }, MonsterClass.bc_expMapRot);
        Assert.Equal(55, MonsterClass.BossCollectionCount());
        Assert.Equal(0, MonsterClass.BossCollectionKey(0));
        // Rotation 50 lies between 36 and 60, so its key is 36. 283 lies in the last group, from
        // 169 up to 284. 284 is the end value, so it has no group and gives -1.
        Assert.Equal(36, MonsterClass.BossCollectionKey(50));
        Assert.Equal(169, MonsterClass.BossCollectionKey(283));
        Assert.Equal(-1, MonsterClass.BossCollectionKey(284));
    }

    [Fact]
    public void CollectedStateIsReadFromTheGroupOfTheRotation()
    {
        // Rotation 50 reads group 36, where boss 0 is collected and boss 1 is not. Boss 5 is past
        // map_num4, so it reads false.
        Assert.True(MonsterClass.BossCollectionState(50, 0));
        Assert.False(MonsterClass.BossCollectionState(50, 1));
        Assert.False(MonsterClass.BossCollectionState(50, 5));
        // Rotation 5 belongs to group 4, which has no entry in the list, so it reads false.
        Assert.False(MonsterClass.BossCollectionState(5, 0));
        Assert.False(MonsterClass.BossCollectionState(284, 0));
        Assert.True(MonsterClass.BossCollectionState(0, 4));

        // The clear check matches the rotation against map_idx itself, not its group.
        Assert.Equal(1, MonsterClass.BossCollectionClearCheck(36, 0));
        Assert.Equal(0, MonsterClass.BossCollectionClearCheck(36, 1));
        // Rotation 50 is no map_idx in the list, so the clear check gives 0 even though its group
        // 36 is there.
        Assert.Equal(0, MonsterClass.BossCollectionClearCheck(50, 0));
        Assert.True(MonsterClass.BossCollection(36, 2));
        Assert.False(MonsterClass.BossCollection(36, 1));

        // Positions in bc_expMapRot of the groups whose boss 2 is collected, in list order.
        Assert.Equal(new List<int> { 7, 0 }, MonsterClass.ClearCollectionRandom(0, 2));
        Assert.Empty(MonsterClass.ClearCollectionRandom(0, 3));
    }

    [Fact]
    public void StarPercentFallsWithTheGroupAndEndsPastTheLast()
    {
        int[] percents = { 100, 80, 65, 50, 35, 25, 15, 9, 4, 2, 1 };
        for (int i = 0; i < percents.Length; i++)
        {
            // BossMapRotGet(i) returns the start of group i, and at that start the lookup gives
            // back i together with the group's percent.
            int start = MonsterClass.BossMapRotGet(i);
            Assert.Equal(new[] { i, percents[i] }, MonsterClass.BossCollectionStar_Percent(start, 0));
            Assert.Equal(i, MonsterClass.BossCollectionIdx(start));
        }
        // Rotation 59 lies in group 7, from 36 up to 60, so it gives 9%.
        Assert.Equal(new[] { 7, 9 }, MonsterClass.BossCollectionStar_Percent(59, 0));
        Assert.Null(MonsterClass.BossCollectionStar_Percent(284, 0));
        // BossCollectionIdx only accepts a group start, and 3 lies between the starts 2 and 4.
        Assert.Equal(-1, MonsterClass.BossCollectionIdx(3));
    }
}
