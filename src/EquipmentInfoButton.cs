/*
 * Drives one button of the equipment screen: the equipB tag picks what a tap or press does, from
 * switching among five panel tabs to buying levels for equipment, pet size, bonus damage, family
 * members, everlasting stats and skills. Hold actions run as coroutines that buy one level,
 * refresh the UI, wait nextSecond and then start themselves again while oPress is still set. They
 * speed up after five repeats through the shared inputCnt and nextSecond fields. OnPress flips
 * oPress to start or stop a repeat, and Update clears it whenever no touch is on screen. Levels
 * and currencies are stored as strings in the GameDatabase dictionary, so every step parses them
 * and writes them back as text.
 */
using UnityEngine;
using System.Collections;
using ScottGarland;

public class EquipmentInfoButton : MonoBehaviour
{
    /// <summary>
    /// Chooses which branch of OnClick and OnPress this button runs. None makes OnPress do nothing,
    /// and it also stops any running repeat at its next check.
    /// </summary>
    public EquipButtonTag equipB;
    public UISprite BtnSpr;
    public UISprite BtnSpr_img;
    public UISprite BtnSpr_img2;

    public GameObject BtnSprParent;

    /// <summary>
    /// Part name passed to SetEquipmentWear after each equipment level-up.
    /// </summary>
    private string eqName;
    /// <summary>
    /// Slot index into the dictionary entry; EquipLevelUp and the skill level-up in OnClick both
    /// read and write the level at this index.
    /// </summary>
    private int EquipNum;
    /// <summary>
    /// Dictionary key that EquipLevelUp reads the current level from and writes the new level to.
    /// </summary>
    private string dataName = string.Empty;
    /// <summary>
    /// Equipment price, kept as a long and widened to BigInteger for the money check.
    /// </summary>
    private long minusMoney = 0;

    /// <summary>
    /// Optional level-up animation; each refresh helper plays its lvup_eff_list clip only when this
    /// is assigned.
    /// </summary>
    public Animation lvup_eff;

    /// <summary>
    /// Slot or kind index used by the family, everlasting, skill and skill-evolution branches; -1
    /// makes several of them skip.
    /// </summary>
    public int etcNumber = 0;
    /// <summary>
    /// Family member index passed to FamilyClass and appended to the milestone illustration keys.
    /// </summary>
    public int etcNumber2 = 0;
    /// <summary>
    /// Repeats done in the current hold; above 5 the coroutines switch to their shorter delay, and
    /// their stop paths reset it to 0.
    /// </summary>
    int inputCnt = 0;
    /// <summary>
    /// Delay before the next repeat. It starts at 0.1, so the first wait of a hold is 0.1 seconds
    /// until a coroutine sets its own value.
    /// </summary>
    float nextSecond = 0.1f;
    bool onPress = false;

    [SerializeField]
    private bool oPress = false;

    /// <summary>
    /// Must be called before an EquipLevelUp press: it fills the slot, part name, price and
    /// dictionary key that the coroutine uses.
    /// </summary>
    public void EquipmentBtnInfo(int num, string partName, long price, string dataKey)
    {
        
        EquipNum = num;
        eqName = partName;
        minusMoney = price;
        dataName = dataKey;
    }

    /// <summary>
    /// Sets only the slot used by the skill level-up in OnClick; the price and key fields keep
    /// their previous values.
    /// </summary>
    public void EquipSkillBtnInfo(int num)
    {
        EquipNum = num;
    }


    /// <summary>
    /// Buys one equipment level per run. While the hold lasts the EquipSender flag is cleared and
    /// its timer set to 2. The first-equipment illustration opens if userData6 slot 18 is still
    /// "0".
    /// </summary>
    IEnumerator EquipLevelUp()
    {
        GameManager.gm.EquipSenderTime = 2f;
        GameManager.gm.EquipSender = false;

        if (GameDatabase.GetInstance().DictionaryGetData("userData6", 18) == "0")
        {
            GameManager.gm.IllustType("equipment_frist", true);
        }

        // Total money is fetched once per run, so the comparison and the new balance below both
        // use this value.
        BigInteger allMoney = GameManager.GetAllMoney();

        int nowEquipLevel = 0;

        if (EquipNum < 4)
        {
            nowEquipLevel = int.Parse(GameDatabase.GetInstance().DictionaryGetData(dataName, EquipNum));
        }
        else if (EquipNum >= 4 && EquipNum < 6)
        {
            nowEquipLevel = int.Parse(GameDatabase.GetInstance().DictionaryGetData(dataName, EquipNum));
        }

        // The purchase goes ahead only when the price fits in the total money and the level is
        // below 100. Money is compared as BigInteger, so a long price can be checked against
        // totals larger than a long. The new balance is written back as text to userData0 slot 5.
        if ((BigInteger)minusMoney <= allMoney && nowEquipLevel < 100)
        {
            GameDatabase.GetInstance().DictionarySetData(dataName, EquipNum, (nowEquipLevel + 1).ToString());
            GameDatabase.GetInstance().gInfoValue.Equip();
            GameDatabase.GetInstance().DictionarySetData("userData0", 5, (allMoney - (BigInteger)minusMoney).ToString());

            GameManager.gm.pEquipment.SetEquipmentWear(eqName);
            EquipmentRef();

            // Counts parts in three level bands: 21–30, 51–60 and 91–100. When exactly four parts
            // share a band, that band's set illustration opens, guarded by its own userData6 flag,
            // and the else-if chain checks the lowest band first. For example, levels 25, 22, 30
            // and 21 give equipSetCnt1 = 4 and open equipment_fur if slot 19 is "0".
            int equipSetCnt1 = 0;
            int equipSetCnt2 = 0;
            int equipSetCnt3 = 0;
            for (int i = 0; i < GameDatabase.GetInstance().gInfoValue.EquipmentCount; ++i)
            {
                int partLv = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData4", i));
                if (partLv > 20 && partLv <= 30)
                {
                    equipSetCnt1 += 1;
                }
                if (partLv > 50 && partLv <= 60)
                {
                    equipSetCnt2 += 1;
                }
                if (partLv > 90 && partLv <= 100)
                {
                    equipSetCnt3 += 1;
                }
            }
            if (equipSetCnt1 == 4)
            {
                if (GameDatabase.GetInstance().DictionaryGetData("userData6", 19) == "0")
                {
                    GameManager.gm.IllustType("equipment_fur", true);
                }
            }
            else if (equipSetCnt2 == 4)
            {
                if (GameDatabase.GetInstance().DictionaryGetData("userData6", 20) == "0")
                {
                    GameManager.gm.IllustType("equipment_bone", true);
                }
            }
            else if (equipSetCnt3 == 4)
            {
                if (GameDatabase.GetInstance().DictionaryGetData("userData6", 21) == "0")
                {
                    GameManager.gm.IllustType("equipment_angel", true);
                }
            }

            GameDatabase.GetInstance().gInfoValue.SetQuestCountAdd(11);
            // Waits, then repeats only if the press is still held, the tag is not None and no
            // popup is open. Trace: the first wait is 0.1 s from the field default, repeats 1 to 5
            // wait 0.2 s, and from the sixth repeat on the wait is 0.1 s.
            yield return new WaitForSeconds(nextSecond);
            if (oPress == true && equipB != EquipButtonTag.None && !GameManager.gm.nowPopup)
            {
                inputCnt++;
                if (inputCnt > 5)
                {
                    nextSecond = 0.1f;
                }
                else
                {
                    nextSecond = 0.2f;
                }
                // Each repeat starts a fresh coroutine instead of looping, so this run ends here
                // and the next one reads the updated nextSecond.
                StartCoroutine(EquipLevelUp());
            }
            else
            {
                // Ending the hold resets the counter and delay and gives the EquipSender flag back
                // with its timer at 2.
                inputCnt = 0;
                nextSecond = 0.2f;
                oPress = false;
                EquipSenderStartBoolean();
            }
        }
    }

    /// <summary>
    /// Same hold pattern as EquipLevelUp, using the PdP sender flag and calling PetSizeUpgrade with
    /// "one" on each run. Delays are 0.1 s for the first five repeats and 0.015 s after that.
    /// </summary>
    IEnumerator PetSizeUp()
    {
        GameManager.gm.PdPSenderTime = 2f;
        GameManager.gm.PdPSender = false;

        GameManager.gm.PetSizeUpgrade("one");
        EquipmentRef();

        yield return new WaitForSeconds(nextSecond);
        if (oPress == true && equipB != EquipButtonTag.None && !GameManager.gm.nowPopup)
        {
            inputCnt++;
            if (inputCnt > 5)
            {
                nextSecond = 0.015f;
            }
            else
            {
                nextSecond = 0.1f;
            }
            StartCoroutine(PetSizeUp());
        }
        else
        {
            inputCnt = 0;
            nextSecond = 0.1f;
            oPress = false;
            PdPStartBoolean();
        }
    }

    /// <summary>
    /// Same hold pattern as PetSizeUp but calls DamagePlusUpgrade. It waits 0.2 s for the first
    /// five repeats and 0.015 s after, and resets to 0.2 when the hold ends.
    /// </summary>
    IEnumerator PlusDamageUp()
    {
        GameManager.gm.PdPSenderTime = 2f;
        GameManager.gm.PdPSender = false;

        GameManager.gm.DamagePlusUpgrade();
        EquipmentRef();

        yield return new WaitForSeconds(nextSecond);
        if (oPress == true && equipB != EquipButtonTag.None && !GameManager.gm.nowPopup)
        {
            inputCnt++;
            if (inputCnt > 5)
            {
                nextSecond = 0.015f;
            }
            else
            {
                nextSecond = 0.2f;
            }
            StartCoroutine(PlusDamageUp());
        }
        else
        {
            inputCnt = 0;
            nextSecond = 0.2f;
            oPress = false;
            PdPStartBoolean();
        }
    }

    /// <summary>
    /// Buys one money level for family member etcNumber2, capped at 200. The price comes from
    /// mUpPrice for the current level and is compared as BigInteger with the total money.
    /// </summary>
    IEnumerator InventoryFamilyMoneyLvUp()
    {
        int f_level = FamilyClass.GetMoneyLevel(etcNumber2);
        BigInteger allMoney = GameManager.GetAllMoney();
        BigInteger upPri = FamilyClass.mUpPrice(f_level);
        if (allMoney >= upPri && f_level < 200)
        {
            FamilyClass.UpMoneyLevel(etcNumber, etcNumber2, "one");
            // A local copy tracks the new level for the milestone checks without reading it back
            // from FamilyClass.
            f_level += 1;

            bool stop = false;
            // Reaching level 100 or 200 shows that member's milestone illustration and ends the
            // hold; only level 100 also reruns AbilitySetting. With etcNumber2 = 3 the key is
            // 100Level_family_3. The shared GameManager.sb is emptied first so that leftover text
            // is not included in the key.
            if (f_level == 100)
            {
                GameManager.sb.Remove(0, GameManager.sb.Length);
                GameManager.gm.IllustType(GameManager.sb.Append("100Level_family_").Append(etcNumber2).ToString(), true);
                stop = true;
                aFamilyDatabase.AbilitySetting();
            }
            else if (f_level == 200)
            {
                GameManager.sb.Remove(0, GameManager.sb.Length);
                GameManager.gm.IllustType(GameManager.sb.Append("maxLevel_family_").Append(etcNumber2).ToString(), true);
                stop = true;
            }

            EquipFamilyRef();
            GameDatabase.GetInstance().gInfoValue.SetQuestCountAdd(13);

            // oPress stays set, so the release that follows the stop ends the press instead of
            // buying the next level.
            if(stop == true)
            {
                inputCnt = 0;
                nextSecond = 0.1f;
                yield break;
            }
        }
        else
        {
            // When the level is unaffordable or already at the cap, it only refreshes the family
            // view, then still waits and retries while the press is held.
            GameManager.equipInit_family.NowRefresh();
        }

        // Delays are 0.1 s for the first five repeats and 0.01 s after that.
        yield return new WaitForSeconds(nextSecond);
        if (oPress == true && equipB != EquipButtonTag.None && !GameManager.gm.nowPopup)
        {
            inputCnt++;
            if (inputCnt > 5)
            {
                nextSecond = 0.01f;
            }
            else
            {
                nextSecond = 0.1f;
            }
            StartCoroutine(InventoryFamilyMoneyLvUp());
        }
        else
        {
            inputCnt = 0;
            nextSecond = 0.1f;
            oPress = false;
        }
    }

    /// <summary>
    /// Buys one everlasting stat level for slot etcNumber, pausing the stat sender flag during the
    /// hold. The price table is indexed by the current level: slot 8 uses s_exp_stat8_p, slot 5
    /// uses everlasting_up_point5 and pays through PSD_Counsume, and the other slots use
    /// everlasting_up_point and DecoCounsume. At level 4, for example, the price is entry 4 of the
    /// chosen table.
    /// </summary>
    IEnumerator EverlaLevelUp()
    {
        GameManager.gm.StatSenderTime = 2f;
        GameManager.gm.StatSender = false;

        int lv = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData16", etcNumber));
        if (etcNumber != 5)
        {
            if (etcNumber == 8)
            {
                long eUp8_pric = long.Parse(GameDatabase.GetInstance().gInfoValue.GetTxtFileData("s_exp_stat8_p")[lv]);
                GameDatabase.GetInstance().gInfoValue.DecoCounsume(eUp8_pric);
            }
            else
            {
                long eUp_pric = long.Parse(GameDatabase.GetInstance().gInfoValue.GetTxtFileData("everlasting_up_point")[lv]);
                GameDatabase.GetInstance().gInfoValue.DecoCounsume(eUp_pric);
            }
        }
        else if (etcNumber == 5)
        {
            int eUp5_pric = int.Parse(GameDatabase.GetInstance().gInfoValue.GetTxtFileData("everlasting_up_point5")[lv]);
            GameDatabase.GetInstance().gInfoValue.PSD_Counsume(eUp5_pric, 0, 0, 0, false);
        }

        // The new level is written as text, then the derived everlasting data and the tab are
        // rebuilt, so the next repeat reads the new level and price.
        GameDatabase.GetInstance().DictionarySetData("userData16", etcNumber, (lv + 1).ToString());
        GameDatabase.GetInstance().gInfoValue.EverlastingData();
        GameManager.equipInit_everl.EquipTapEverlastingRefresh();
        GameManager.equipInit_everl.EverlastingCount();

        // Repeats at a fixed 0.1 s with no speed-up, so inputCnt and nextSecond play no part here.
        yield return new WaitForSeconds(0.1f);
        if (oPress == true && equipB != EquipButtonTag.None && !GameManager.gm.nowPopup)
        {
            StartCoroutine(EverlaLevelUp());
        }
        else
        {
            oPress = false;
            EquipTapStatSenderStartBoolean();
        }
    }

    /// <summary>
    /// While no touch is on screen, both press flags are cleared every frame. A running repeat then
    /// stops at its next check even if no release call arrives.
    /// </summary>
    void Update()
    {
        if (Input.touchCount <= 0)
        {
            oPress = false;
            onPress = false;
        }
    }
    /// <summary>
    /// Handles actions that happen once per tap rather than on hold.
    /// </summary>
    void OnClick()
    {
        switch (equipB)
        {
            case EquipButtonTag.InventoryEverlastingDgSword:

                GameManager.gm.DungeonSwordUpgrade();
                break;

            case EquipButtonTag.SkillEvolutionUp:

                // -1 marks a button with no evolution popup bound.
                if (etcNumber != -1)
                {
                    GameManager.gm.POPUP_OPEN(GameManager.equipInit_skill.SkillEvo_POPUP[etcNumber]);
                }
                break;

            // 스킬 레벨업
            case EquipButtonTag.InvenroryItemLvUp:
                {
                    // The level is read from userData4 at EquipNum, which EquipSkillBtnInfo must
                    // have set.
                    int nowSkillLv = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData4", EquipNum));
                    int nsMaxLv = GameDatabase.GetInstance().gInfoValue.EquipmentSkillMaxLv;
                    // 1 3 4 >> attmax
                    if (etcNumber == 1 || etcNumber == 3 || etcNumber == 4)
                    {
                        nsMaxLv = GameDatabase.GetInstance().gInfoValue.EquipmentAttackMaxLv;
                    }

                    // Nothing happens at or above the cap. The price table is indexed by the
                    // current level, so a skill at level 10 pays entry 10.
                    if (nowSkillLv < nsMaxLv)
                    {
                        int eq_sl_pric = int.Parse(GameDatabase.GetInstance().gInfoValue.GetTxtFileData("equipSkill_price")[nowSkillLv]);
                        // Stones on hand are read from userData0 slot 4.
                        int have_ston = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData0", 4));

                        // 3 2 2배
                        if (etcNumber == 3 || etcNumber == 2)
                        {
                            eq_sl_pric = eq_sl_pric * 2;
                        }

                        // With a table price of 50 and kind 3, the cost is 100, so at least 100
                        // stones are needed. With too few stones the tap does nothing and shows no
                        // notice.
                        if (have_ston >= eq_sl_pric)
                        {
                            GameDatabase.GetInstance().gInfoValue.PSD_Counsume(0, eq_sl_pric, 0, 0, false);
                            GameDatabase.GetInstance().DictionarySetData("userData4", EquipNum, (nowSkillLv + 1).ToString());

                            // Kinds 1 and 3 rebuild the whole skill tab without the effect
                            // animation; the other kinds use EquipSkillRef, which also plays it.
                            if (etcNumber == 1 || etcNumber == 3)
                            {
                                GameManager.equipInit_skill.EquipTapSkillRefresh();
                            }
                            else
                            {
                                EquipSkillRef();
                            }

                            GameDatabase.GetInstance().gInfoValue.SetQuestCountAdd(12);
                            GameManager.gm.ViewInfoRefresh();
                        }
                    }
                }
                break;

            // 강타진화
            case EquipButtonTag.SkillKangTaEvoLevelUp:
                {
                    // A negative etcNumber means no evolution slot is bound to this button.
                    if (etcNumber < 0)
                    {
                        return;
                    }

                    // The base skill level is added to this evolution's own level: slots 8 and 9
                    // build on userData4 slot 4, and slots 10 and 11 build on slot 6. Any other
                    // slot keeps a base of 0.
                    int lvNum = 0;
                    switch (etcNumber)
                    {
                        case 8:
                        case 9:
                            {
                                lvNum = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData4", 4));
                            }
                            break;

                        case 10:
                        case 11:
                            {
                                lvNum = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData4", 6));
                            }
                            break;
                    }

                    int nskLv = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData4", etcNumber));
                    // sum picks both the price entry and the currency. A base of 150 plus an own
                    // level of 20 gives sum 170, so entry 170 is paid in ordinary stones.
                    int sum = lvNum + nskLv;
                    int eq_kg_pri = 0;

                    if (nskLv >= GameDatabase.GetInstance().gInfoValue.Equipment_KG_EvoMaxLevel)
                    {
                        // maxLevel
                        return;
                    }

                    // The first evolution level is paid in diamonds, checked against DiamondAll,
                    // and notice 140 is shown when there are too few.
                    if (nskLv == 0)
                    {
                        int aedut = int.Parse(GameDatabase.DecodeShakeString("wATM"));
                        int allAedut = GameDatabase.GetInstance().gInfoValue.DiamondAll();
                        // 애둣 부족
                        if (allAedut < aedut)
                        {
                            GameManager.gm.NotiTextPopUp(140, null, ButtonTag.DiamondBuyTapMove, false, false);
                            return;
                        }

                        GameDatabase.GetInstance().gInfoValue.PSD_Counsume(0, 0, aedut, 0, true);
                    }
                    else
                    {
                        // Later levels are paid in ordinary stones below sum 200 and in high
                        // stones from 200 to 299.
                        int have_ston = 0;
                        // 200레벨까지
                        if (sum < 200)
                        {
                            have_ston = GameDatabase.GetInstance().gInfoValue.StonAll();
                            eq_kg_pri = int.Parse(GameDatabase.GetInstance().gInfoValue.GetTxtFileData("equipSkill_price")[sum]);
                        }
                        // 300레벨까지
                        else if (sum < 300)
                        {
                            have_ston = GameDatabase.GetInstance().gInfoValue.HighStonAll();
                            eq_kg_pri = int.Parse(GameDatabase.GetInstance().gInfoValue.GetTxtFileData("equipSkill_price")[sum]);
                        }

                        // 강타진화 2 > 2배
                        if (etcNumber == 10 || etcNumber == 11)
                        {
                            eq_kg_pri *= 2;
                        }

                        // When short, the notice matches the currency that was checked, and the
                        // method returns before anything is consumed.
                        if (have_ston < eq_kg_pri)
                        {
                            if (sum < 200)
                            {
                                GameManager.gm.NotiTextPopUp(104, null, ButtonTag.StonBuyTapMove, false, false);
                            }
                            else if (sum < 300)
                            {
                                GameManager.gm.NotiTextPopUp(487, null, ButtonTag.StonBuyTapMove, false, false);
                            }
                            return;
                        }

                        if (sum < 200)
                        {
                            GameDatabase.GetInstance().gInfoValue.PSD_Counsume(0, eq_kg_pri, 0, 0, true);
                        }
                        else if (sum < 300)
                        {
                            GameDatabase.GetInstance().gInfoValue.PSD_Counsume(0, 0, 0, eq_kg_pri, true);
                        }
                    }

                    // The level is stored only after payment. Both panels of the pair are then
                    // refreshed, because slots 8/9 and 10/11 each share one base level.
                    GameDatabase.GetInstance().DictionarySetData("userData4", etcNumber, (nskLv + 1).ToString());

                    switch (etcNumber)
                    {
                        case 8:
                        case 9:
                            {
                                GameManager.equipInit_skill.evo_kangTa[0].KANGTA();
                                GameManager.equipInit_skill.evo_kangTa[1].KANGTA();
                            }
                            break;

                        case 10:
                        case 11:
                            {
                                GameManager.equipInit_skill.evo_grigi[0].GRIGI();
                                GameManager.equipInit_skill.evo_grigi[1].GRIGI();
                            }
                            break;
                    }

                    GameDatabase.GetInstance().gInfoValue.SetQuestCountAdd(12);
                }
                break;
        }
    }

    /// <summary>
    /// Works as a toggle for the hold actions: when oPress is false it starts the matching
    /// coroutine and sets oPress. Otherwise it clears oPress and gives back the sender flag, so the
    /// repeat stops at its next check. The five tab tags instead switch which equipment panel is
    /// visible.
    /// </summary>
    void OnPress()
    {
        switch (equipB)
        {
            case EquipButtonTag.None:
                break;

            case EquipButtonTag.InventoryEverlastingUp:

                if (etcNumber != -1)
                {
                    if (oPress == false)
                    {
                        StartCoroutine(EverlaLevelUp());
                        oPress = true;
                    }
                    else
                    {
                        EquipTapStatSenderStartBoolean();
                        oPress = false;
                    }
                }
                break;

            case EquipButtonTag.EquipLevelUp:

                if (oPress == false)
                {
                    StartCoroutine(EquipLevelUp());
                    oPress = true;
                }
                else
                {
                    // Only this branch and the family branch reset inputCnt here; the other
                    // branches leave that to their coroutine's stop path.
                    inputCnt = 0;
                    nextSecond = 0.2f;
                    EquipSenderStartBoolean();
                    oPress = false;
                }
                break;

            case EquipButtonTag.PetSizeUp:

                if (oPress == false)
                {
                    StartCoroutine(PetSizeUp());
                    oPress = true;
                }
                else
                {
                    oPress = false;
                    PdPStartBoolean();
                }
                break;

            case EquipButtonTag.PlusDamageUp:

                if (oPress == false)
                {
                    StartCoroutine(PlusDamageUp());
                    oPress = true;
                }
                else
                {
                    oPress = false;
                    PdPStartBoolean();
                }
                break;

            case EquipButtonTag.InventoryFamilyLvUp:
                if (oPress == false)
                {
                    StartCoroutine(InventoryFamilyMoneyLvUp());
                    oPress = true;
                }
                else
                {
                    inputCnt = 0;
                    oPress = false;
                }
                break;

            case EquipButtonTag.InvenroryEquip:

                // Runs first so that, while the jewelry tab is visible, all panels are hidden and
                // the activeSelf check below reopens the chosen one.
                JewelryTapOpenState();
                if (GameManager.uipanel_equipTap_equip.gameObject.activeSelf == false)
                {
                    NGUITools.SetActive(GameManager.uipanel_equipTap_equip.gameObject, true);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_skill.gameObject, false);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_family.gameObject, false);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_everlasting.gameObject, false);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_relic.gameObject, false);
                    // The index passed here follows the tab order equip 0, skill 1, family 2,
                    // everlasting 3, relic 4.
                    JewelryCloseEquipTapOpen(0);
                }
                break;

            case EquipButtonTag.InvenroryItem:

                JewelryTapOpenState();
                if (GameManager.uipanel_equipTap_skill.gameObject.activeSelf == false)
                {
                    NGUITools.SetActive(GameManager.uipanel_equipTap_equip.gameObject, false);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_skill.gameObject, true);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_family.gameObject, false);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_everlasting.gameObject, false);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_relic.gameObject, false);
                    JewelryCloseEquipTapOpen(1);
                }
                break;

            case EquipButtonTag.InvenroryFamily:

                JewelryTapOpenState();
                if (GameManager.uipanel_equipTap_family.gameObject.activeSelf == false)
                {
                    NGUITools.SetActive(GameManager.uipanel_equipTap_equip.gameObject, false);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_skill.gameObject, false);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_family.gameObject, true);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_everlasting.gameObject, false);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_relic.gameObject, false);
                    JewelryCloseEquipTapOpen(2);
                }
                break;

            case EquipButtonTag.InventoryEverlasting:

                JewelryTapOpenState();
                if (GameManager.uipanel_equipTap_everlasting.gameObject.activeSelf == false)
                {
                    NGUITools.SetActive(GameManager.uipanel_equipTap_equip.gameObject, false);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_skill.gameObject, false);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_family.gameObject, false);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_everlasting.gameObject, true);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_relic.gameObject, false);
                    JewelryCloseEquipTapOpen(3);
                }
                break;

            // 신기한 유물
            case EquipButtonTag.InventoryRelic:

                JewelryTapOpenState();
                if (GameManager.uipanel_equipTap_relic.gameObject.activeSelf == false)
                {
                    NGUITools.SetActive(GameManager.uipanel_equipTap_equip.gameObject, false);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_skill.gameObject, false);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_family.gameObject, false);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_everlasting.gameObject, false);
                    NGUITools.SetActive(GameManager.uipanel_equipTap_relic.gameObject, true);
                    JewelryCloseEquipTapOpen(4);
                }
                break;
        }

    }

    /// <summary>
    /// Hides all five equipment panels, but only while the jewelry tab exists and is visible;
    /// otherwise it does nothing.
    /// </summary>
    void JewelryTapOpenState()
    {
        if (GameManager.JryTap != null && GameManager.JryTap.gameObject.activeSelf == true)
        {
            NGUITools.SetActive(GameManager.uipanel_equipTap_equip.gameObject, false);
            NGUITools.SetActive(GameManager.uipanel_equipTap_skill.gameObject, false);
            NGUITools.SetActive(GameManager.uipanel_equipTap_family.gameObject, false);
            NGUITools.SetActive(GameManager.uipanel_equipTap_everlasting.gameObject, false);
            NGUITools.SetActive(GameManager.uipanel_equipTap_relic.gameObject, false);
        }
    }

    /// <summary>
    /// Closes the jewelry tab if it is open, opens the equipment tab list and sets bottom button
    /// eq_bIdx.
    /// </summary>
    void JewelryCloseEquipTapOpen(int eq_bIdx)
    {
        if (GameManager.JryTap != null && GameManager.JryTap.activeSelf == true)
        {
            GameManager.gm.POPUP_TapList_CLOSE(GameManager.JryTap);
        }
        GameManager.gm.POPUP_TapList_OPEN(GameManager.equipTapObject);
        GameManager.equipInit_equip.EquipTapBottomButton(eq_bIdx);
    }

    /// <summary>
    /// Refreshes the equipment tab and plays the level-up effect. EquipLevelUp, PetSizeUp and
    /// PlusDamageUp all call it.
    /// </summary>
    void EquipmentRef()
    {
        GameManager.equipInit_equip.EquipTapEquipRefresh();

        if (lvup_eff != null)
        {
            lvup_eff.Play("lvup_eff_list");
        }
    }

    void EquipSkillRef()
    {
        GameManager.equipInit_skill.EquipTapSkillRefresh();

        if (lvup_eff != null)
        {
            lvup_eff.Play("lvup_eff_list");
        }
    }

    /// <summary>
    /// Recomputes family damage before the field characters and labels are updated, so they show
    /// the new values. RefreshInit receives etcNumber, not etcNumber2.
    /// </summary>
    void EquipFamilyRef()
    {
        GameDatabase.GetInstance().gInfoValue.SettingFamilyDamage();
        GameManager.aFmy_chrt_mng.FieldFamilySetting();
        GameManager.equipInit_family.AllDamageLabel();
        GameManager.equipInit_family.RefreshInit(etcNumber);

        if (lvup_eff != null)
        {
            lvup_eff.Play("lvup_eff_list");
        }
    }

    /// <summary>
    /// Gives back the PdP sender flag shared by PetSizeUp and PlusDamageUp, setting its timer to 2.
    /// </summary>
    void PdPStartBoolean()
    {
        GameManager.gm.PdPSenderTime = 2f;
        GameManager.gm.PdPSender = true;
    }

    /// <summary>
    /// Refreshes the everlasting tab, then gives back the stat sender flag with its timer at 2.
    /// </summary>
    void EquipTapStatSenderStartBoolean()
    {
        GameManager.equipInit_everl.EquipTapEverlastingRefresh();
        GameManager.gm.StatSenderTime = 2f;
        GameManager.gm.StatSender = true;
    }

    /// <summary>
    /// Gives back the EquipSender flag that EquipLevelUp cleared, with its timer at 2.
    /// </summary>
    void EquipSenderStartBoolean()
    {
        GameManager.gm.EquipSenderTime = 2f;
        GameManager.gm.EquipSender = true;
    }
}
