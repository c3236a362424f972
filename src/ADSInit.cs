/*
 * Rebuilds a shop list of purchasable entries each time the panel is re-enabled. It shows or hides
 * each entry from saved purchase flags and stacks the visible ones vertically. ListSetData
 * switches the tab bar to the second tab, lays out ObjList, then refreshes every ADSInfo through
 * InitData. Purchase state comes from two places: numbered userData0 fields in GameDatabase, and
 * PlayerPrefs counters keyed by the entry's GameObject name.
 */
using GoogleMobileAds.Api;
using Prime31;
using UnityEngine;

public class ADSInit : MonoBehaviour
{
    [SerializeField] UIDraggablePanel2 ud_panel2;
    /// <summary>
    /// Selects the layout mode: only 1 rebuilds the list, while 0 leaves everything as it is.
    /// </summary>
    [SerializeField] int main_init = 0;

    //탑바 버튼
    public UISprite[] bottomBtn;
 
    public GameObject[] ads_tap;

    public ADSInfo[] aInfo;

    [SerializeField] GameObject startPacakge;

    [SerializeField] Transform potionston_parent;

    [SerializeField] GameObject[] ObjList;

    public WeekMountTicketTapInfo[] WeekMountTicketTime;

    /// <summary>
    /// Skips the first OnEnable, so the list is rebuilt only on later re-enables and the first
    /// activation leaves ObjList as authored.
    /// </summary>
    bool first = false;

    void OnEnable()
    {
        if(first)
            ListSetData();
        else
            first = true;
    }

    void RefreshInAppText()
    {
    }

    /// <summary>
    /// Activates only the second tab object of the cached GameManager.aInit_cash instance and marks
    /// its bottom button white and the other three black, so both arrays need at least four
    /// entries.
    /// </summary>
    void TapAtvSelf()
    {
        NGUITools.SetActive(GameManager.aInit_cash.ads_tap[0], false);
        NGUITools.SetActive(GameManager.aInit_cash.ads_tap[1], true); //무료충전소
        NGUITools.SetActive(GameManager.aInit_cash.ads_tap[2], false);
        NGUITools.SetActive(GameManager.aInit_cash.ads_tap[3], false);

        bottomBtn[0].color = Color.black;
        bottomBtn[1].color = Color.white;
        bottomBtn[2].color = Color.black;
        bottomBtn[3].color = Color.black;
    }

    void ListSetData()
    {
        if (main_init == 0)
        {
        }
        else if (main_init == 1)
        {
            TapAtvSelf();

            // Y coordinate of the next visible entry; with a step of 95 the first three visible
            // entries land at 160, 65 and -30.
            int position = 160;
            for (int i = 0; i < ObjList.Length; i++)
            {
                bool visibleOb = false;
                string name = ObjList[i].name;

                // Index 0 is always hidden, whatever its name.
                if (i == 0)
                    visibleOb = false;
                else
                {
                    switch (name)
                    {
                        //보스패키지1
                        case "com.mobs.sword_startpackage":
                            // Stored GameDatabase values are read with int.Parse, so a non-numeric
                            // value throws here.
                            int sp1 = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData0", 15));
                            int sellF = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData0", 16));
                            // The first package hides once its own flag at field 15 or the shared
                            // field 16 equals 1.
                            if (sp1 == 1 || sellF == 1) visibleOb = false;
                            else visibleOb = true;
                            break;

                        //보스패키지2
                        case "com.mobs.sword_startpackage2":
                            int sp2 = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData0", 35));
                            int sellF2 = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData0", 16));
                            // Same rule for the second package, with its own flag at field 35 and
                            // the same shared field 16.
                            if (sp2 == 1 || sellF2 == 1) visibleOb = false;
                            else visibleOb = true;
                            break;

                        //마녀상점
                        case "com.mobs.sword_fmytk_p_set":
                        //정령상점                            
                        case "com.mobs.sword_mi_mat_box":
                        case "com.mobs.sword_mi_dia_box":
                        //연금 베스트셀러 5
                        case "com.mobs.beginnerset00":
                        case "com.mobs.beginnerset1":
                        case "com.mobs.beginnerset2":
                        case "com.mobs.beginnerset3":
                            // These entries stay listed until their PlayerPrefs count reaches 5.
                            if (PlayerPrefs.GetInt(name) >= 5) visibleOb = false;
                            else visibleOb = true;
                            break;
                        
                        default :
                            // Any other entry hides only when its PlayerPrefs value is exactly 1;
                            // unset keys read 0 and stay shown.
                            if (PlayerPrefs.GetInt(name) == 1) visibleOb = false;
                            else visibleOb = true;
                            break;
                    }
                }

                // Only visible entries take a slot, so hidden ones leave no gap in the stack.
                if (visibleOb)
                {
                    ObjList[i].transform.localPosition = new Vector3(0, position, 0);
                    NGUITools.SetActive(ObjList[i], true);
                    position -= 95;
                }
                else
                    NGUITools.SetActive(ObjList[i], false);
            }

            // Runs after layout so each ADSInfo refreshes against the updated visibility.
            InitData();
        }
    }

    void UpdateCurrent()
    {
        // Resets the scroll position only when a panel is assigned.
        if (ud_panel2 != null)
            ud_panel2.ResetPosition();
    }

    /// <summary>
    /// Public entry point that reruns ListSetData, for example after stored purchase flags change.
    /// </summary>
    public void OnlyPurchasCheck()
    {
        ListSetData();
    }

    public void InitData()
    {
        for (int i = 0; i <aInfo.Length; i++)
           {
               // Null slots in aInfo are skipped.
               if (aInfo[i] != null)
                   aInfo[i].SetData();
           }
    }
}
