using UnityEngine;

// The making popup's list: a row for each material ("mat"), then each design ("design").
public class MakingInit : MonoBehaviour
{
    [SerializeField] UIDraggablePanel2 uiDrag_panel2;

    public void MakingListStart()
    {
        int mats = Rows("mk_mt");
        uiDrag_panel2.Init(mats + Rows("mk_na"), delegate(UIListItem row, int i)
        {
            row.Target.GetComponent<Pref_MaterialInfo>().SetData(i < mats ? new object[] { 0, i, "mat" } : new object[] { 1, i - mats, "design" });
        });
    }

    // The rows of a table up to its first empty one.
    static int Rows(string table)
    {
        string[] rows = GameDatabase.GetInstance().gInfoValue.GetTxtFileData(table);
        int n = System.Array.IndexOf(rows, string.Empty);
        return n < 0 ? rows.Length : n;
    }
}
