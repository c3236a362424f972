/*
 * Popup and state helpers for the main game controller. Most popup methods build their prefab
 * under swordUIBoxPopUpParent on first use, keep the instance in a field, and afterwards only
 * refill its labels and reopen it with POPUP_OPEN. Several boolean checks combine the shared flags
 * nowPopup, rebirthTime, now_MonsterObjMng and gType so that repeating systems can decide whether
 * to pause. LanguageChange tears down shared and static data before loading the Intro scene again.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using Boomlagoon.JSON;
using UnityStandardAssets.ImageEffects;
using System.Text;
using ScottGarland;
using System.Linq;

public partial class GameManager : MonoBehaviour
{
    // ================================================================================
    // 쥬얼리 인벤토리 확장
    // ================================================================================
    public void JewelryInventoryExtend(int[] temp_getJry, int i_lv)
    {
        // The popup and its child references are built once and reused on later calls, so every
        // field assigned in the loop must exist in the prefab or the code after this block fails
        // with a null reference.
        if (obj_Jewelry_Extend == null)
        {
            GameObject jry_info = Instantiate(GameDatabase.LoadResourcesPrefab("popup_jewelry_inventory_extend")) as GameObject;
            jry_info.transform.parent = swordUIBoxPopUpParent.transform;
            PrefabCreatePRSDefalt(jry_info);
            obj_Jewelry_Extend = jry_info;
            // GetComponentsInChildren walks the whole hierarchy including the root, and children
            // are matched by exact name; if two share a name the later one wins. Effects are added
            // to obj_Optimization only here, once per popup instance.
            Transform[] AllPnt = jry_info.GetComponentsInChildren<Transform>();
            foreach (Transform _child in AllPnt)
            {
                if(_child.name == "Button_InvenExpend")
                {
                    inven_expend_ok = _child.GetComponent<JewelryButtonMng>();
                }

                if (_child.name == "lab_dai_price")
                {   
                    lab_inven_dia_price = _child.GetComponent<UILabel>();
                }

                if (_child.name == "Label_bottom_text")
                {
                    lab_inven_bottom = _child.GetComponent<UILabel>();
                }

                if (_child.name == "Sprite_icon")
                {
                    inven_jry_icon = _child.GetComponent<UISprite>();
                }

                if (_child.name == "Label_inven_jry_cnt")
                {
                    inven_jry_cnt = _child.GetComponent<UILabel>();
                }
               
                if(_child.name == "ground20")
                {
                    inven_jry_effect = _child.GetComponent<ParticleAnimator>();
                    obj_Optimization.Add(inven_jry_effect.gameObject);
                }
                if (_child.name == "Button-JewelryTap")
                {
                    inven_ButtonJewelryTap = _child.gameObject;
                    NGUITools.SetActive(inven_ButtonJewelryTap, false);
                }

                if (_child.name == "Button_Close")
                {
                   inven_close = _child.gameObject;
                }
                if (_child.name == "EFF_Inventory_expend")
                {
                    obj_Optimization.Add(_child.gameObject);
                }
                if (_child.name == "SwordReinforce_explosion0")
                {
                    EFF_Inventory_expend = _child.gameObject;
                    NGUITools.SetActive(EFF_Inventory_expend, false);
                }
            }
        }

        
        // Recolours the particle effect by temp_getJry[0]. Keys 1 and 2 take that entry's colour
        // from main_eff_jry_color, while keys 0, 3 and 4 only get alpha 0, so particles start and
        // end transparent. The array needs at least five keys, and the edited array is assigned
        // back to apply it.
        Color[] _eff_color = inven_jry_effect.colorAnimation;
        _eff_color[0].a = 0f;
        _eff_color[1] = main_eff_jry_color[temp_getJry[0]];
        _eff_color[2] = main_eff_jry_color[temp_getJry[0]];
        _eff_color[3].a = 0f;
        _eff_color[4].a = 0f;
        inven_jry_effect.colorAnimation = _eff_color;

        // sb is shared, so it is cleared before each build. Entries 0 and 1 of temp_getJry name
        // the icon and entry 2 is the count: {3, 2, 5} gives "jewelry_3_2" and "x5".
        StringBuilderRemove();
        inven_jry_icon.spriteName = sb.Append("jewelry_")
            .Append(temp_getJry[0])
            .Append("_")
            .Append(temp_getJry[1])
            .ToString();

        StringBuilderRemove();
        inven_jry_cnt.text = sb.Append("x").Append(temp_getJry[2]).ToString();
        lab_inven_bottom.text = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[70].Replace("\\n", "\n");
       

        // The popup is reused between openings, so the expand button is shown and the tab button
        // hidden again on every call.
        NGUITools.SetActive(inven_expend_ok.gameObject, true);
        NGUITools.SetActive(inven_ButtonJewelryTap, false);
        // The price is the decoded "inven_expend" entry at level i_lv, the same entry
        // JewelryTapOpenExpendStart charges. "{0:n0}" adds group separators, so 12000 shows as
        // "x12,000" in a culture that uses commas.
        int i_data =  int.Parse(GameDatabase.DecodeString(GameDatabase.GetInstance().gInfoValue.GetTxtFileData("inven_expend")[i_lv]));
        StringBuilderRemove();
        lab_inven_dia_price.text = sb.Append("x").Append(string.Format("{0:n0}", i_data)).ToString();

        POPUP_OPEN(obj_Jewelry_Extend);
    }

    /// <summary>
    /// The cost is read at the current jry_invenLv before the level is raised, so each purchase
    /// moves the next price one row on. With level 2, a cost of 500 and a balance of 800, 500 is
    /// spent and the level becomes 3. Without a connection nothing changes.
    /// </summary>
    public void JewelryTapOpenExpendStart(GameObject closeObj)
    {
        if (!NetworkManager.Instance.InternetReachability())
            return;

        int i_lv = NetworkManager.Instance.jry_invenLv;
        // The balance comes from userData0 slot 44; int.Parse throws if the stored text is not an
        // integer.
        int user_dia = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData0", 44));
        int i_cost = int.Parse(GameDatabase.DecodeString(GameDatabase.GetInstance().gInfoValue.GetTxtFileData("inven_expend")[i_lv]));
        if (user_dia >= i_cost)
        {
            NGUITools.SetActive(jryInit.Eff_InvenExpend, true);              
            POPUP_CLOSE(closeObj, 0);

            jryInit.inOutState = true;
            GameDatabase.GetInstance().gInfoValue.PSD_Counsume(0, 0, i_cost, 0, true);

            int i_temp_lv = NetworkManager.Instance.jry_invenLv;
            NetworkManager.Instance.jry_invenLv = i_temp_lv + 1;            
 
            NetworkManager.Instance.UserInfoSender();
            jryInit.JewelryListRefresh();
        }
        else
        {
            // With too little balance nothing is spent and the purchase list popup opens with
            // argument 3 instead.
            InAppPotionStonPopUpList(3);
        }
    }
    // ================================================================================
    // 던전 선택화면 - 검 넥
    // ================================================================================
    public void DungeonSwordUpgrade()
    {
        // Built once; only the DungeonSwordMng component is kept and reopening goes through its
        // gameObject.
        if (dungeon_SwordMng == null)
        {
            GameObject temp = Instantiate(GameDatabase.LoadResourcesPrefab("popup_dungeon_sword_up")) as GameObject;
            temp.transform.parent = swordUIBoxPopUpParent.transform;
            PrefabCreatePRSDefalt(temp);
            dungeon_SwordMng = temp.GetComponent<DungeonSwordMng>();
        }
        POPUP_OPEN(dungeon_SwordMng.gameObject);
    }

    // ================================================================================
    // 던전 선택화면 - 마을 넥
    // ================================================================================
    public void CityTapIn()
    {
        if (CityMng == null)
            return;

        // Paired with UI_OriginalHome: this moves ETC_GAMEOBJECT[23] to SkillButtonPos[1] and
        // hides the centre UI, and UI_OriginalHome puts it back at SkillButtonPos[0] and shows the
        // UI again.
        ETC_GAMEOBJECT[23].transform.localPosition = SkillButtonPos[1];

        NGUITools.SetActive(swordCenterUIAllPnt.gameObject, false);
        POPUP_TapList_OPEN(CityMng.gameObject);
    }

    public void UI_OriginalHome()
    {
        ETC_GAMEOBJECT[23].transform.localPosition = SkillButtonPos[0];
        NGUITools.SetActive(swordCenterUIAllPnt.gameObject, true);
    }

    // ================================================================================
    // 인트로에서 트기할 시의 인터넷 상황
    // ================================================================================
    public void InternetNo()
    {
        // Prefs are saved before the notice opens. AppQuit is one of the one-button tags in
        // NotiTextPopUp, so only a centred OK button appears, and bg false selects the alternate
        // title sprite.
        GPGServiceDataManager.OnlyPrefsSave(0);

        // 키튼이 존재 하지 않아도 되기에 아래와 같이 사용
        NotiTextPopUp(26, null, ButtonTag.AppQuit, false);

    }


    // ================================================================================
    // 로딩창 전용 - 닫기
    // ================================================================================
    public void LoadingClose()
    {
        POPUP_CLOSE(ETC_GAMEOBJECT[2],0);
    }

    // ================================================================================
    // 로딩창 전용 - 열기
    // ================================================================================
    public void LoadingOpen(string type = "null")
    {
        // The type picks the message for label_etc[7]. "null", the default, and any unknown type
        // leave the label with the text it last had.
        switch (type)
        {
            case "save":
                label_etc[7].text = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[63].Replace("\\n", "\n");
                break;
            case "load":
                label_etc[7].text = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[64].Replace("\\n", "\n");
                break;
            case "logout":
                label_etc[7].text = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[576].Replace("\\n", "\n");
                break;
            case "null":
                break;
        }
       
        POPUP_OPEN(ETC_GAMEOBJECT[2]);
    }
    
    // ================================================================================
    // 검향하기에 반복적으로 들어가는 스크립트 전용
    // ================================================================================
    public bool MechanicFingerTimePauseCheck()
    {
        // True means pause. The expression negates the all-clear case: running needs no popup, a
        // monster present, no rebirth, and gType neither GamePause nor GameTypeChangeWait.
        return !(nowPopup == false && now_MonsterObjMng != null && rebirthTime == false && gType != GameType.GamePause
               && gType != GameType.GameTypeChangeWait);
    }

    public bool BossDungeonTimePauseCheck()
    {
        // Narrower than the other checks: a missing monster or a rebirth does not pause this
        // timer.
        return (nowPopup || gType == GameType.GamePause || gType == GameType.GameTypeChangeWait);
    }

    public bool ActionPauseCheck()
    {

        // The broadest test. Besides the popup, monster, rebirth and game-type conditions, it also
        // pauses for map movement, the boss start pause, a stopped sMapping and updateActionPause.
        if (MapMove || bossStartPsuse || nowPopup || now_MonsterObjMng == null || sMapping.moveState == MoveState.STOP)
            return true;

        if (rebirthTime || updateActionPause || gType == GameType.GamePause || gType == GameType.GameTypeChangeWait)
            return true;

        return false;
    }
    /// <summary>
    /// Skill Progress Bar Pause
    /// </summary>
    public bool SkillProgressBarDelayCheck()
    {
        // Pauses under the same conditions as MechanicFingerTimePauseCheck, written as early
        // returns.
        if (nowPopup || now_MonsterObjMng == null)
            return true;

        if (rebirthTime || gType == GameType.GamePause || gType == GameType.GameTypeChangeWait)
            return true;

        return false;
    }

    public bool FamilyAttackPause()
    {
        // gType is not checked, so this keeps running during GamePause and GameTypeChangeWait when
        // no popup is open, no rebirth is in progress and a monster exists.
        if (nowPopup || now_MonsterObjMng == null || rebirthTime)
            return true;

        return false;
    }

    public void FirstUserReward()
    {
        // Both views are found when FirstUserRewardPop builds the popup, so that method must have
        // run first.
        NGUITools.SetActive(popup_fur_box, false);
        NGUITools.SetActive(popup_fur_reward, true);
    }
    public void FirstUserRewardClose()
    {
        // The reward is saved, then the tutorial opens, and the reward popup closes last.
        GameDatabase.GetInstance().gInfoValue.PSD_Save(500, 250, 300, 0, true, true);
        FirstUserTuto();
        POPUP_CLOSE(popup_fur, 0);
    }
    // ==============================================================================
    // 인게임 첫 시작시 팝업
    // ==============================================================================
    private void FirstUserRewardPop()
    {
        // 리워드 팝업에서 10 가져가기
        GameDatabase.GetInstance().gInfoValue.mi_sword_limit -= 10;

        // A new popup is instantiated on every call and stored in popup_fur. The box view starts
        // shown and the reward view hidden, so the reward appears only through FirstUserReward.
        GameObject temp = Instantiate(GameDatabase.LoadResourcesPrefab("popup_FirstUserReward")) as GameObject;
        temp.transform.parent = swordUIBoxPopUpParent.transform;
        PrefabCreatePRSDefalt(temp);
        popup_fur = temp;


        Transform[] AllPnt = temp.GetComponentsInChildren<Transform>();

        foreach (Transform _child in AllPnt)
        {
            if (_child.name == "popup_fur_box")
            {
                popup_fur_box = _child.gameObject;
                NGUITools.SetActive(popup_fur_box, true);
            }

            if (_child.name == "popup_fur_reward")
            {
                popup_fur_reward = _child.gameObject;
                NGUITools.SetActive(popup_fur_reward, false);
            }
        }

        POPUP_OPEN(popup_fur);
    }
 
    // ==============================================================================
    // 인게임 튜토리얼
    // ==============================================================================
    private void FirstUserTuto()
    {
        GameObject user_tuto = Instantiate(GameDatabase.LoadResourcesPrefab("tutorial_first_in_game")) as GameObject;
        user_tuto.transform.parent = swordUIBoxPopUpParent.transform;
        PrefabCreatePRSDefalt(user_tuto);

        gm.POPUP_OPEN(user_tuto);
    }

    public void TapBossCollection()
    {
        // Built once; the BossCollectionInit found under the popup is cached in bClr_init.
        if (popup_boss_collection == null)
        {
            popup_boss_collection = Instantiate(GameDatabase.LoadResourcesPrefab("popup_boss_collection")) as GameObject;
            popup_boss_collection.transform.parent = swordUIBoxPopUpParent.transform;
            PrefabCreatePRSDefalt(popup_boss_collection);

            bClr_init = popup_boss_collection.GetComponentInChildren<BossCollectionInit>();
        }

        POPUP_OPEN(popup_boss_collection);
    }

    // ==============================================================================
    // 범용 팝업
    // ==============================================================================
    public void NotiTextPopUp(int etc_str_num, string[] inputStr = null, ButtonTag bTag = ButtonTag.PopUpCloseNoAction, bool bg = true, bool close_btn_hide = false)
    {
        StringBuilderRemove();
        // The text is the etc_string entry at etc_str_num with literal "\n" turned into line
        // breaks; StringChangeInput then fills in inputStr.
        string add_str = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[etc_str_num].Replace("\\n", "\n");

        var return_str = GameDatabase.GetInstance().StringChangeInput(add_str, inputStr);
        
        string po_up_title = "POP-up-copy_03";

        // True keeps "POP-up-copy_03" and false uses "POP-up-copy_04".
        if (bg)
        {
            po_up_title = "POP-up-copy_03";
        }
        else
        {
            po_up_title = "POP-up-copy_04";
        }

        // The listed tags, and any call with close_btn_hide set, give a single OK button. Every
        // other tag also shows the no button.
        bool close_btn = false;

        if (!close_btn_hide)
        {
            switch (bTag)
            {
                // 확인버튼만 있어야 하는 팝업창
                case ButtonTag.FiverTimeOver:
                case ButtonTag.ChoCostAbilityChangeErr:                
                case ButtonTag.DgSwordMaxClose:
                case ButtonTag.DgSwordMateNo:
                case ButtonTag.CloseOkOneButton:
                case ButtonTag.CityMaxLevelNotiClose:
                case ButtonTag.InSwordFiverStart:
                case ButtonTag.PopUpCloseNoAction:
                case ButtonTag.AppQuit:
                case ButtonTag.PotionBuyTapMove:
                case ButtonTag.StonBuyTapMove:
                    close_btn = false;
                    break;
                default:
                    close_btn = true;
                    break;
            }            
            NGUITools.SetActive(notic_no_button.gameObject, close_btn);
        }
        else
        {
            NGUITools.SetActive(notic_no_button.gameObject, false);
            close_btn = false;
        }
       
        // Two buttons sit at x = -65 and 65, y = 15; a lone OK button is centred at x = 0, y = 40.
        if (close_btn == true)
        {
            notic_no_button.transform.localPosition = new Vector3(-65f, 15, -50f);
            notic_ok_button.transform.localPosition = new Vector3(65f, 15, -50f);
        }
        else
        {
            notic_ok_button.transform.localPosition = new Vector3(0, 40, -50f); 
        }
        notic_title_bg.spriteName = po_up_title;
        lab_conf_info.text = return_str;
        // The OK button stores bTag, so the caller decides what confirming does in this shared
        // popup.
        notic_ok_button.bt = bTag;
     
        POPUP_OPEN(OBJ_Notic);
    }

    // ============================================================================
    // 언어 체인지
    // ============================================================================
    public IEnumerator LanguageChange(string lang)
    {
        // The new language is set, the loading popup opens with no message, and the GPGS manager
        // is stopped and destroyed. After a one-second wait the shared state is reset and the
        // Intro scene loads.
        CsvData.GetInstance().SetLanguage(lang);

        LoadingOpen("null");
        GPGSMng.GetInstance.FuncStop();
        GPGServiceDataManager.mUserSaveDataNumber = null;
        GPGServiceDataManager.mUserLoadDataNumber = null;

        DestroyImmediate(GPGSMng.GetInstance.gameObject);
        yield return new WaitForSeconds(1f);

        gm = new GameManager();
        sb = new System.Text.StringBuilder();
        sDM = new SwordDataMng();

        MailBoxList.getInstance().GetMailBoxList().Clear();
        RelicList.getInstance().GetRelicList().Clear();        
        ItemList.getInstance().GetItemDic().Clear();
        IllustratorList.getInstance().GetIllustratorList().Clear();
        CostumeList.getInstance().GetCostumeList().Clear();

        popup_Tap_LIST = new List<GameObject>();
        popupLIST = new List<GameObject>();
        mFamilyMng = new List<FamilyMng>();
        obj_Optimization = new List<GameObject>();
        MapMoveEndCnt = new List<int>();
        list_skill2_coin = new List<BigInteger>();

        // No yield follows this destroy, so the remaining resets and the scene load still run in
        // the same resume of the coroutine.
        DestroyImmediate(gameObject);

        // Static caches in the database and data classes are reset to empty or null, so no data
        // from the previous session remains when Intro loads.
        GameDatabase.GetInstance().gInfoValue.dic_data1 = null;
        aFamilyDatabase.dfl_value = new Dictionary<int, object[]>();
        NewJewelryDataBase.nJewelryData = new JSONArray();
        NewJewelryDataBase.nJewelryData_Sword = new JSONArray();
        GameDatabase.GetInstance().IntroTextData = null;
        GameDatabase.GetInstance().j_InAppBuyPriceText = null;
        GameDatabase.GetInstance().gInfoValue = new GameInfoValue();
        GameDatabase.GetInstance().pDataReturn = new PetDataDicReturn();
        GameDatabase.GetInstance().rDataReturn = new RelicsDataReturn();
        CostumeData.cGetHeadAb = null;
        CostumeData.choCostumeAbility = new Dictionary<int, float>();
        CostumeData.cBuy_MkKeyValue = null;
        CostumeData.temp_mValye = null;
        CostumeData.JAry_Costume = new JSONArray();
        CostumeData.obj_trans_ability = new JSONObject();
        CostumeData.obj_trans_hp = new JSONObject();
        CostumeData.obj_trans_ori = new JSONObject();
        CostumeData.obj_trans_oriMeter = new JSONObject();
        CostumeData.obj_trans_cLvCount = new JSONObject();
        CostumeData.obj_cho_abilityPerc = new JSONObject();
        FamilyClass.rfl_prc = new List<int>();
        FamilyClass.f_field_slot = new Dictionary<int, int[]>();
        FamilyClass.json_sv_data_family = new JSONArray();
        FamilyClass.json_family_set = new JSONArray();
        FamilyClass.json_family_info = new JSONArray();
        ToDayQuestClass.j_ToDayQuest = new JSONArray();
        ToDayQuestClass.json_today_quest = new JSONArray();
        MonsterClass.bc_expMapRot = new List<int>();
        MonsterClass.bossCollectionList = new JSONArray();
        SpecialAurora.json_special_aurora = new JSONArray();
        RankTotalClass.RankList = new JSONArray();

        SceneManager.LoadSceneAsync("Intro");
    }
}
