using Xunit;

public class MonsterClassTests
{
    [Fact]
    public void BossCollectionGroupsFollowTheExponentialStarts()
    {
        MonsterClass.bc_expMapRot.Clear();
        MonsterClass.BossCollectionExp();

        Assert.Equal(new[] { 0, 1, 2, 4, 7, 12, 21, 36, 60, 101, 169, 284 }, MonsterClass.bc_expMapRot);
        Assert.Equal(55, MonsterClass.BossCollectionCount());
        Assert.Equal(0, MonsterClass.BossCollectionKey(0));
        Assert.Equal(36, MonsterClass.BossCollectionKey(50));
        Assert.Equal(169, MonsterClass.BossCollectionKey(283));
        Assert.Equal(-1, MonsterClass.BossCollectionKey(284));
    }
}
