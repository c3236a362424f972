// Where the materials drop. A row of item_drop (material itemIdx - 1) is empty when any monster
// drops it, else "boss map,rotation": the boss of that map (0–4) drops it from that rotation on.
public class ItemDrop
{
    static ItemDrop instance;

    public static ItemDrop getInstance()
    {
        if (instance == null)
        {
            instance = new ItemDrop();
        }
        return instance;
    }

    string[] Row(int itemIdx)
    {
        string row = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("item_drop")[itemIdx - 1];
        return row == string.Empty ? null : row.Split(',');
    }

    // Null for a normal item; else [item, boss map].
    public object[] ItemTypeBoss(int itemIdx)
    {
        string[] row = Row(itemIdx);
        return row == null ? null : new object[] { itemIdx, int.Parse(row[0]) };
    }

    // The meter of the first boss that drops it: monster 20 of map bossKey in the item's rotation.
    public int BossKillItemDropLevel(int bossKey, int itemIdx)
    {
        return (int.Parse(Row(itemIdx)[1]) * 5 + bossKey) * 20 + 20;
    }
}
