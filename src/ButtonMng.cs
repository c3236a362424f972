/*
 * Runs the action named by the button's ButtonTag when NGUI sends OnClick to the clicked object.
 * The etc fields carry the data a case needs, such as a name, an item key, a count or a row index.
 * Most cases call into GameManager, GPGSMng, NetworkManager or the family tab and return at once.
 * Cases that break instead fall through to a shared step that closes the button's parent. A
 * notice's OK button is also a ButtonMng: NotiTextPopUp is given the tag it should run, and the
 * rebirth shop copies its key and count onto that button, so the purchase runs from the notice.
 */
using UnityEngine;

public class ButtonMng : MonoBehaviour
{
    /// <summary>
    /// Read again on every click, so changing it at runtime changes what the button does, as
    /// GameDatabase.IntroNotic does to the intro notice's buttons.
    /// </summary>
    public ButtonTag bt;
    /// <summary>
    /// Per-row data: the rebirth rows use etcString as the shown name, etcString2 as the item key
    /// and etcNumber as the count; the family rows use etcNumber as the row index.
    /// </summary>
    public string etcString;
    public string etcString2;
    public int etcNumber;
    public int etcNumber2;

    // The tag's action; a button whose screen stays open returns, the others close the button's
    // popup or tab (its parent) after it. Rows 410 and 411 of etc_string are the rebirth shop's
    // confirm and rating notices.
    void OnClick()
    {
        GameManager gm = GameManager.gm;
        // A tag without a case here falls past the switch and closes the parent, just like the
        // cases that break.
        switch (bt)
        {
            case ButtonTag.IntroSignup:
                // Enabled again when the sign-up popup shows.
                GetComponent<BoxCollider>().enabled = false;
                NetworkManager.Instance.SignUpSender(NetworkManager.Instance.DeviceId(), NetworkManager.Instance.UserId(), Singleton<GPGSMng>.GetInstance.label_signRecomNick.text);
                break;
            case ButtonTag.IOS_GuestLogin:
                Singleton<GPGSMng>.GetInstance.Login_IosGuest();
                break;
            case ButtonTag.InformationAgree:
                Singleton<GPGSMng>.GetInstance.AgreeLogin();
                break;
            case ButtonTag.IntroNetworkError:
                Singleton<GPGSMng>.GetInstance.AppStart();
                break;
            case ButtonTag.AppVersitonStore:
                // Returns, so the notice holding this button stays up.
                Application.OpenURL(GPGSMng.storeUrl);
                return;
            case ButtonTag.AppQuit:
                Application.Quit();
                return;

            // Options
            case ButtonTag.Main_OptionTapOpen:
                gm.POPUP_TapList_OPEN(gm.optionTap.gameObject);
                return;
            case ButtonTag.FiverOnOff:
                gm.optionTap.FiverOnOffMode(true);
                return;
            case ButtonTag.GPGSRank:
                Singleton<GPGSMng>.GetInstance.ClickShowLeaderBoard();
                return;
            case ButtonTag.GPGPAch:
                Singleton<GPGSMng>.GetInstance.ClickShowAchievements();
                return;
            case ButtonTag.LogOut:
                // Signed out, the game restarts from the Intro in the language in use, which signs in again.
                gm.LoadingOpen("logout");
                Singleton<GPGSMng>.GetInstance.LogoutGPGS();
                gm.StartCoroutine(gm.LanguageChange(CsvData.GetInstance().GetLanguage()));
                return;
            case ButtonTag.BurnIn:
                // Flips the active state of ETC_GAMEOBJECT[20], then lets the option tab act on
                // the new state.
                NGUITools.SetActive(gm.ETC_GAMEOBJECT[20], !gm.ETC_GAMEOBJECT[20].activeSelf);
                gm.optionTap.BurnIn();
                return;
            case ButtonTag.OptionDamageText:
                // The setting cycles through three values: 0 becomes 1, 1 becomes 2, and 2 becomes
                // (2 + 1) % 3 = 0. The option tab then reads it back.
                EncryptedPlayerPrefs.SetInt("DamateTxt_Auto_On_Off", (EncryptedPlayerPrefs.GetInt("DamateTxt_Auto_On_Off") + 1) % 3);
                gm.optionTap.DamageTextOnOff();
                return;
            case ButtonTag.SwordResultShare:
                Singleton<GPGSMng>.GetInstance.ShareMessage();
                return;
            case ButtonTag.OptionLanguage:
                gm.POPUP_OPEN(gm.popup_language);
                return;

            // First play, story, ranking, city, boss collection, making, equipment
            case ButtonTag.FirstUserReward1:
                gm.FirstUserReward();
                return;
            case ButtonTag.FirstUserReward2:
                gm.FirstUserRewardClose();
                return;
            case ButtonTag.MeterStoryOpen:
                gm.POPUP_OPEN(gm.storyToonMng.gameObject);
                gm.storyToonMng.StoryChapterStart();
                return;
            case ButtonTag.StotyChoiceView:
                gm.POPUP_OPEN(gm.popup_storyChoice);
                return;
            case ButtonTag.TotalRankOpen:
                // The popup opens first, then the ranking list is requested to fill it.
                gm.POPUP_OPEN(RankTotalClass.RankTop100_gObj);
                NetworkManager.Instance.RankListSender();
                return;
            case ButtonTag.CityTapOpen:
                gm.CityTapIn();
                return;
            case ButtonTag.BossCollectionOpen:
                gm.TapBossCollection();
                return;
            case ButtonTag.Main_MakingTapOpen:
                gm.POPUP_OPEN(GameManager.making_popup.gameObject);
                NetworkManager.Instance.AuroraSpecialListSender();
                return;
            case ButtonTag.Main_EquipTapOpen:
                gm.POPUP_TapList_OPEN(GameManager.equipTapObject);
                return;

            // Shop: tab 0 the packages, 1 the free station, 2 potions and stones, 3 diamonds
            case ButtonTag.InAppTapDesign:
                gm.InAppPotionStonPopUpList(0);
                return;
            case ButtonTag.Main_AdsTapOpen:
            case ButtonTag.InAppTapVideo:
                gm.InAppPotionStonPopUpList(1);
                return;
            case ButtonTag.InAppTapExpendables:
                gm.InAppPotionStonPopUpList(2);
                return;
            case ButtonTag.InAppTapCash:
                gm.InAppPotionStonPopUpList(3);
                return;
            // Unlike the shop tabs above, these break because notices carry them (73 here, 103 and
            // 104 in CityButtonMng), so the notice closes after the shop opens.
            case ButtonTag.DiamondBuyTapMove:
                gm.InAppPotionStonPopUpList(3);
                break;
            case ButtonTag.StonBuyTapMove:
            case ButtonTag.PotionBuyTapMove:
                gm.InAppPotionStonPopUpList(2);
                break;
            case ButtonTag.ADS:
                // Without a playable video ad, the click does nothing.
                if (Singleton<GPGSMng>.GetInstance.uADMng.VideoAdsCheck())
                    Singleton<GPGSMng>.GetInstance.uADMng.ShowAd("adsPotion");
                return;
            case ButtonTag.Potion_Stations:
                TnkFactoryMng.GetInstance().TnkAdOpenAdList("potion");
                return;
            case ButtonTag.Ston_Stations:
                TnkFactoryMng.GetInstance().TnkAdOpenAdList("ston");
                return;
            case ButtonTag.ToDayRewardShare:
                FBFeedDialog.GetInstance().CallFBFeed();
                return;
            case ButtonTag.BuyAngelFinger:
                NetworkManager.Instance.InappPaySender1(1, 1, "com.mobs.sword_angelfinger");
                return;

            // Rebirth popup and its shop rows: 100 diamonds for the row's item (etcString2 its key, etcNumber its count)
            case ButtonTag.JuvenComnfirmNoti:
                gm.POPUP_OPEN(gm.popup_juvenescence);
                return;
            case ButtonTag.DiaUsePshs_buy_noti:
                // Fills {0} and {1} of notice 410 with the item's name and count.
                gm.NotiTextPopUp(410, new[] { etcString, etcNumber.ToString() }, ButtonTag.DiaUsePshs_buy);
                // The OK button's DiaUsePshs_buy case reads its own fields, not this row's, so the
                // key and count must be copied onto it.
                gm.notic_ok_button.etcString2 = etcString2;
                gm.notic_ok_button.etcNumber = etcNumber;
                return;
            case ButtonTag.DiaUsePshs_buy:
                // With fewer than 100 diamonds, this jumps to the no-diamond notice and nothing is
                // spent.
                if (GameDatabase.GetInstance().gInfoValue.DiamondAll() < 100)
                    goto case ButtonTag.DiaUseNoDia;
                // For example, "rebirth_rt_buy_potion" becomes "potion"; a key without the prefix
                // stays whole.
                string item = etcString2.Replace("rebirth_rt_buy_", "");
                // The 100 diamonds (PSD_Counsume's third argument) are taken only after the check
                // above passes.
                GameDatabase.GetInstance().gInfoValue.PSD_Counsume(0, 0, 100, 0, false);
                // The key chooses the argument that gets the count. With item "potion" and
                // etcNumber 5, this calls PSD_Save(5, 0, 0, 0, …); "ston" fills the second
                // argument and "h_ston" the fourth.
                GameDatabase.GetInstance().gInfoValue.PSD_Save(item == "potion" ? etcNumber : 0, item == "ston" ? etcNumber : 0, 0, item == "h_ston" ? etcNumber : 0, true, true);
                // Breaks, so the notice holding the OK button closes.
                break;
            case ButtonTag.DiaUseNoDia:
                // Notice 73's button carries DiamondBuyTapMove, which opens the diamond tab.
                gm.NotiTextPopUp(73, null, ButtonTag.DiamondBuyTapMove);
                return;
            case ButtonTag.DiaUseRebirthErr:
                gm.NotiTextPopUp(411, new[] { etcString, etcString2 });
                return;

            // Family tab, its rows and the detail popup
            case ButtonTag.FamilySortRating_Init:
                GameManager.equipInit_family.SortRatingInit();
                return;
            case ButtonTag.FamilySortWear_Init:
                GameManager.equipInit_family.SortWearInit();
                return;
            case ButtonTag.FamilyRaffle1:
                GameManager.equipInit_family.Raffle1("cash");
                return;
            case ButtonTag.FamilyRaffle_Ticket_b:
                GameManager.equipInit_family.Raffle1("ticket");
                return;
            case ButtonTag.FamilyRaffle_Free:
                GameManager.equipInit_family.Raffle1("free");
                return;
            case ButtonTag.FamilyRaffle2:
                GameManager.equipInit_family.Raffle2("cash");
                return;
            case ButtonTag.FamilyRaffle_Ticket_p:
                GameManager.equipInit_family.Raffle2("ticket");
                return;
            case ButtonTag.FamilyAllUp:
                GameManager.equipInit_family.FamilyAll();
                return;
            case ButtonTag.FamilyDeployedAllUp:
                GameManager.equipInit_family.FamilyDeployedAll();
                return;
            case ButtonTag.FamilyDetail:
                // etcNumber is the row's index into the family data.
                GameManager.equipInit_family.DetailInfoView(etcNumber, etcString);
                return;
            case ButtonTag.FamilyFieldSetGet:
                // Passes the row object (this button's parent) along with the row index.
                GameManager.equipInit_family.SetFieldFamily(etcNumber, transform.parent.gameObject);
                return;
            case ButtonTag.FamilyDetailChangeInfo:
                GameManager.equipInit_family.DetailChangeInfo(etcNumber);
                return;
        }
        // Closing takes the button's direct parent as its popup or tab.
        GameObject popup = transform.parent.gameObject;
        // Each list has its own close call, so the popup is taken off the list it was opened on.
        if (GameManager.popup_Tap_LIST.Contains(popup))
        {
            gm.POPUP_TapList_CLOSE(popup);
        }
        if (GameManager.popupLIST.Contains(popup))
        {
            gm.POPUP_CLOSE(popup);
        }
        // Hides the parent in every case, including a parent on neither list.
        NGUITools.SetActive(popup, false);
    }
}
