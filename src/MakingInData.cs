using UnityEngine;

// The making data the field reads: the auroras' effects on the field and the items' drop texts.
public class MakingInData : MonoBehaviour
{
    public GameObject[] oora_OnEffect;

    // The aurora of slot onNum ends: its effect on the field goes off.
    public void OoraOffActive(int onNum)
    {
        NGUITools.SetActive(oora_OnEffect[onNum], false);
    }

    // How item itemIdx (1-based) of a kind ("item": the materials) drops: its row of
    // mk_<type>_drop, with its line breaks.
    public string MakingItemDropType(int itemIdx, string type)
    {
        return GameDatabase.EtcStringLoad("mk_" + type + "_drop", itemIdx - 1);
    }
}
