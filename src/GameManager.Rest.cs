using System.Collections;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;
using System.Text.RegularExpressions;

public partial class GameManager
{
    public static GameManager gm;
    public static StringBuilder sb = new StringBuilder();
    public static void StringBuilderRemove() { sb.Remove(0, sb.Length); }
    public static GameObject swordUIBoxPopUpParent;
    // A popup made from a prefab sits at its parent's origin, unscaled and unturned.
    public static void PrefabCreatePRSDefalt(GameObject obj)
    {
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.transform.localEulerAngles = Vector3.zero;
    }
    public static GameObject OBJ_Notic;
    public static SwordDataMng sDM = new SwordDataMng();
    public static CityMng CityMng;
    public static MakingPopup making_popup;
    public static EquipmentTap_aFamilyInit equipInit_family;
    public static EquipTapEverlastingInit equipInit_everl;
    public static EquipTapSkillInit equipInit_skill;
    public static EquipTapEquipInit equipInit_equip;
    public static aFamilyCharacterMng aFmy_chrt_mng;
    public static UIPanel uipanel_equipTap_equip;
    public static UIPanel uipanel_equipTap_skill;
    public static UIPanel uipanel_equipTap_family;
    public static UIPanel uipanel_equipTap_everlasting;
    public static UIPanel uipanel_equipTap_relic;
    public static GameObject JryTap;
    public static GameObject equipTapObject;
    public static ADSInit aInit_cash;
    // Below 1000 as it is; else three figures and the unit letter of its thousands, e.g. "1234567"
    // gives "1.23B" (A = 10^3, B = 10^6, …).
    public static string ConvertMoneyToString(string money)
    {
        int unit = (money.Length - 1) / 3;
        if (unit == 0)
        {
            return money;
        }
        int lead = money.Length - unit * 3;
        return money.Substring(0, lead) + "." + money.Substring(lead, 2) + (char)('A' + unit - 1);
    }
    // The player's money, userData0[5].
    public static BigInteger GetAllMoney()
    {
        return new BigInteger(GameDatabase.GetInstance().DictionaryGetData("userData0", 5));
    }
    public GameObject[] ETC_GAMEOBJECT;
    // The amounts the product ids name: the currency packs, and the consumable items of userData21
    // (0 boss-dungeon key, 1 bombs, 2 fruit, 3 mechanic finger).
    static readonly Regex packOf = new Regex(@"sword_(potion|ston|high1ston|diamond|emergency_dia)(\d+)$");
    static readonly Regex itemOf = new Regex(@"sword_(bossdungeonkey|10bombs|commitmentfruit|mechanicfinger)_(\d+)$");
    static readonly string[] useItems = { "bossdungeonkey", "10bombs", "commitmentfruit", "mechanicfinger" };

    // Grants a product; "check" restores an owned finger without counting a purchase.
    public void purchaseSucceededSetData(string productId, string state)
    {
        GameDatabase db = GameDatabase.GetInstance();
        Match m = packOf.Match(productId);
        if (m.Success)
        {
            string k = m.Groups[1].Value;
            int n = int.Parse(m.Groups[2].Value);
            db.gInfoValue.PSD_Save(k == "potion" ? n : 0, k == "ston" ? n : 0, k.Contains("dia") ? n : 0, k == "high1ston" ? n : 0, false, false);
        }
        m = itemOf.Match(productId);
        if (m.Success)
        {
            int i = System.Array.IndexOf(useItems, m.Groups[1].Value);
            int n = int.Parse(db.DictionaryGetData("userData21", i)) + int.Parse(m.Groups[2].Value);
            db.DictionarySetData("userData21", i, n.ToString());
            NetworkManager.Instance.ConsumeItemUpdateSender(i, n);
        }
        switch (productId)
        {
            case "com.mobs.sword_magicfinger1": db.gInfoValue.MagicFinger = true; break;
            case "com.mobs.sword_mindfinger": db.gInfoValue.MindFinger = true; break;
            case "com.mobs.sword_angelfinger": ia_expend3 = IAState.Buy; break;
            case "com.mobs.sword_weekblessing": NetworkManager.Instance.m_week_Speed20Item = true; break;
            case "com.mobs.sword_mountblessing": NetworkManager.Instance.m_mounth_VideoItem = true; break;
            case "com.mobs.sword_startpackage": db.DictionarySetData("userData0", 15, "1"); break;
            case "com.mobs.sword_startpackage2": db.DictionarySetData("userData0", 35, "1"); break;
        }
        if (state == "check")
            return;
        // The shop counts the purchases of each product (ADSInit hides the packages bought).
        PlayerPrefs.SetInt(productId, PlayerPrefs.GetInt(productId) + 1);
        GPGServiceDataManager.OnlyPrefsSave(0);
        NetworkManager.Instance.UserInfoSender();
        if (aInit_cash != null)
            aInit_cash.OnlyPurchasCheck();
    }
    // The per-second work of the Game scene, ticked by GPGSMng.Func.
    public void Func()
    {
        if (CityMng != null) { CityMng.CityFunc(); }
        SenderFunc();
    }
    void Awake()
    {
        gm = this;
    }

    // Starts the clock: GPGSMng.Func ticks Func and the server time each second. The options' share
    // switch shows or hides the main share button, ETC_GAMEOBJECT[24], from the start.
    void Start()
    {
        GameDatabase.GetInstance().gInfoValue.EverlastingData();
        Singleton<GPGSMng>.GetInstance.StartCoroutine(Singleton<GPGSMng>.GetInstance.Func());
        VoidDelegate.shr_main_On = delegate { NGUITools.SetActive(ETC_GAMEOBJECT[24], true); };
        VoidDelegate.shr_main_Off = delegate { NGUITools.SetActive(ETC_GAMEOBJECT[24], false); };
        NGUITools.SetActive(ETC_GAMEOBJECT[24], CsvData.GetInstance().GetEdata().mainShareOnOff == 0);
        // A new player (no meter reached yet on the server) gets the first-play reward.
        if (NetworkManager.Instance.mi_meter == 0)
            FirstUserRewardPop();
    }

    // An open popup pauses the game (nowPopup) until the last one closes.
    public void POPUP_OPEN(GameObject popup)
    {
        NGUITools.SetActive(popup, true);
        if (!popupLIST.Contains(popup))
        {
            popupLIST.Add(popup);
        }
        nowPopup = true;
    }

    public void POPUP_CLOSE(GameObject popup, int mode = 0)
    {
        NGUITools.SetActive(popup, false);
        popupLIST.Remove(popup);
        nowPopup = popupLIST.Count > 0;
    }

    public void POPUP_TapList_OPEN(GameObject tap)
    {
        NGUITools.SetActive(tap, true);
        if (!popup_Tap_LIST.Contains(tap))
        {
            popup_Tap_LIST.Add(tap);
        }
    }

    public void POPUP_TapList_CLOSE(GameObject tap)
    {
        NGUITools.SetActive(tap, false);
        popup_Tap_LIST.Remove(tap);
    }
    // Marks the illustration of key (its slot is its row of illust_key) as got, once: count 1,
    // sent to the server; show opens it with the get effect.
    public void IllustType(string key, bool show = false)
    {
        int slot = System.Array.IndexOf(GameDatabase.GetInstance().gInfoValue.GetTxtFileData("illust_key"), key);
        if (GameDatabase.GetInstance().DictionaryGetData("userData6", slot) != "0")
        {
            return;
        }
        GameDatabase.GetInstance().DictionarySetData("userData6", slot, "1");
        GameDatabase.GetInstance().DictionarySetData("userData5", slot, "1");
        NetworkManager.Instance.IllustratorInsertSender(slot, 1, 0, 1, 0);
        if (show)
        {
            IllustTapOpen(slot, true, false);
        }
    }

    // Opens the illustration tap at the slot; from another popup (ill_etc) it opens as a popup on top.
    public void IllustTapOpen(int illustKey, bool getEffect, bool ill_etc)
    {
        if (ill_etc)
        {
            POPUP_OPEN(illust_init.gameObject);
        }
        else
        {
            POPUP_TapList_OPEN(illust_init.gameObject);
        }
        illust_init.IllustOpen(illustKey, getEffect);
    }
    // Adds money × sign (1 or -1) to the player's money; save keeps the save, send also sends the
    // user info to the server (as PSD_Save).
    public void CalculationMoneySave(string money, int sign, bool save = true, bool send = true)
    {
        GameDatabase.GetInstance().DictionarySetData("userData0", 5, (GetAllMoney() + new BigInteger(money) * sign).ToString());
        if (save)
        {
            GPGServiceDataManager.OnlyPrefsSave(0);
        }
        if (send)
        {
            NetworkManager.Instance.UserInfoSender();
        }
    }
    public float EquipSenderTime;
    public bool EquipSender;
    public float PdPSenderTime;
    public bool PdPSender;
    public float StatSenderTime;
    public bool StatSender;
    public bool nowPopup;
    public PlayerEquipment pEquipment;
    // The deferred saves the equipment buttons arm (Sender on, Time the seconds left) count down
    // each second; one that runs out saves the device and sends the user info to the server.
    void SenderFunc()
    {
        if (Due(ref EquipSender, ref EquipSenderTime) | Due(ref PdPSender, ref PdPSenderTime) | Due(ref StatSender, ref StatSenderTime))
        {
            GPGServiceDataManager.OnlyPrefsSave(0);
            NetworkManager.Instance.UserInfoSender();
        }
    }
    static bool Due(ref bool armed, ref float time)
    {
        if (!armed || (time -= 1f) > 0f)
        {
            return false;
        }
        armed = false;
        return true;
    }
    // One level more ("one", the only kind) of the pet's size (userData0[7], up to 100) or of the
    // damage plus (userData0[8], up to 130), for the stones equipSkill_price asks at that level.
    public void PetSizeUpgrade(string type) { UpgradeLevel(7, 100); }
    public void DamagePlusUpgrade() { UpgradeLevel(8, (int)DataCount.DC_MaxSwordDamagePlus); }
    void UpgradeLevel(int slot, int max)
    {
        GameInfoValue v = GameDatabase.GetInstance().gInfoValue;
        int lv = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData0", slot));
        int price = int.Parse(v.GetTxtFileData("equipSkill_price")[lv]);
        if (lv < max && v.StonAll() >= price)
        {
            v.PSD_Counsume(0, price, 0, 0, false);
            GameDatabase.GetInstance().DictionarySetData("userData0", slot, (lv + 1).ToString());
            v.Equip();
        }
    }
    // The shown totals follow the save: the illustration points.
    public void ViewInfoRefresh()
    {
        illust_init.lab_point.text = GameDatabase.GetInstance().DictionaryGetData("userData0", 1);
    }
    // A watched video pays its type's reward: "adsPotion" 20 potions (the AppLovin placement's).
    public void ShowAdsFinished(string adType)
    {
        updateActionPause = false;
        if (adType == "adsPotion")
            GameDatabase.GetInstance().gInfoValue.PSD_Save(20, 0, 0, 0, true, true);
    }
    public bool updateActionPause;
    public GameType gType;
    public MonsterObjMng now_MonsterObjMng;
    public List<MonsterObjMng> now_MonsterObjList;
    // A factor in fixed point, to 1/10000 (IntFloat), and a damage times it (BigIntBigDamage).
    public BigInteger BigIntBigDamage(BigInteger damage, int scaled) { return damage * scaled / 10000; }
    public int IntFloat(float value) { return Mathf.RoundToInt(value * 10000f); }
    public IAState ia_expend3;
    // A damage under the attack item in use: x5 (5 + its skill's percent) over x2 (2 + its), of
    // which factor counts (1 the sword's own, GameInfoValue.xSkl_family_x the family's).
    public BigInteger FamilyDamageSkillForBigInteger(BigInteger damage, float factor)
    {
        float[] sp = GameDatabase.GetInstance().gInfoValue.mSkillPercent;
        float x = sDM.ItemAttackPowerUpX5 ? 5f + sp[3] : sDM.ItemAttackPowerUpX2 ? 2f + sp[1] : 1f;
        return BigIntBigDamage(damage, IntFloat(1f + (x - 1f) * factor));
    }
    public UIAtlas atlas_sword_1_100;
    public UIAtlas atlas_sword_101_130;
    public bool MapMove;
    public MakingInData making_InDt;
    public UIProgressBar monster_hp_bar;
    // The monster's HP bar: the share of its full HP left.
    public void SetMonsterHp(BigInteger hp, BigInteger maxHp)
    {
        monster_hp_bar.value = maxHp > 0 ? float.Parse((hp * 10000 / maxHp).ToString()) / 10000f : 0f;
    }
    public UILabel[] damage_tween_label;
    public int dmg_tweenNum;
    public AttackDamageAction[] attacoDamageAction;
    public Animation animation_Player;
    public BigInteger attack_cri_Dmg;
    // A hit on the current monster: its HP falls (saved in userData1[3]) and, while the damage
    // numbers show (ETC_GAMEOBJECT[25]), the next damage label pops with it. The callers name the
    // attacker (the clone "aurora4", false); every hit counts alike.
    public void MonsterAttackDamage(BigInteger damage, string source, bool b)
    {
        now_MonsterObjMng.enemy_hp = now_MonsterObjMng.enemy_hp - damage;
        SetMonsterHp(now_MonsterObjMng.enemy_hp, now_MonsterObjMng.defalt_hp);
        if (ETC_GAMEOBJECT[25].activeSelf)
        {
            damage_tween_label[dmg_tweenNum].color = Color.white;
            damage_tween_label[dmg_tweenNum].text = ConvertMoneyToString(damage.ToString());
            attacoDamageAction[dmg_tweenNum].DamageTweenScale(0);
            dmg_tweenNum = (dmg_tweenNum + 1) % damage_tween_label.Length;
        }
        GameDatabase.GetInstance().DictionarySetData("userData1", 3, now_MonsterObjMng.enemy_hp.ToString());
    }
    // A pet ball (throwNum) lands: the pet's damage, its boss damage on a boss (monster 20).
    public void PetAttackDamageAction(int throwNum)
    {
        if (ActionPauseCheck())
            return;
        PetDataDicReturn pet = GameDatabase.GetInstance().pDataReturn;
        MonsterAttackDamage(now_MonsterObjMng.enemy_num == 20 ? pet.mPetBossDmg : pet.mPetDefaltDmg, "pet", false);
    }
    public IllustInit illust_init;
    // The screens the buttons open that no other script holds: the options tab, the language
    // popup, the rebirth popup, the story comic and the story choice.
    public OptionTap optionTap;
    public GameObject popup_language;
    public GameObject popup_juvenescence;
    public StoryToonMng storyToonMng;
    public GameObject popup_storyChoice;
    // A shop row paid in diamonds or potions costs the product's price (Resources/item_buy_price.json);
    // too few shows the notice that leads to the shop. The rows pass x = -1.
    public void DiamondUseItemBuy(string productName, int x) { CurrencyItemBuy(productName, 0, ItemBuyPrice(productName)); }
    public void PotionItemBuy(string productName) { CurrencyItemBuy(productName, ItemBuyPrice(productName), 0); }
    static JSONObject itemBuyPrice;
    static int ItemBuyPrice(string productName)
    {
        itemBuyPrice = itemBuyPrice ?? JSONObject.Parse(((TextAsset)Resources.Load("item_buy_price")).text);
        return (int)itemBuyPrice[productName].Number;
    }
    void CurrencyItemBuy(string productName, int potion, int dia)
    {
        GameInfoValue v = GameDatabase.GetInstance().gInfoValue;
        if (v.PotionAll() < potion || v.DiamondAll() < dia)
        {
            NotiTextPopUp(dia > 0 ? 73 : 103, null, dia > 0 ? ButtonTag.DiamondBuyTapMove : ButtonTag.PotionBuyTapMove);
            return;
        }
        v.PSD_Counsume(potion, 0, dia, 0, false);
        purchaseSucceededSetData(productName, string.Empty);
    }
    public GameObject obj_Jewelry_Extend;
    public JewelryButtonMng inven_expend_ok;
    public UILabel lab_inven_dia_price;
    public UILabel lab_inven_bottom;
    public UISprite inven_jry_icon;
    public UILabel inven_jry_cnt;
    public ParticleAnimator inven_jry_effect;
    public static List<GameObject> obj_Optimization = new List<GameObject>();
    public GameObject inven_ButtonJewelryTap;
    public GameObject inven_close;
    public GameObject EFF_Inventory_expend;
    public Color[] main_eff_jry_color;
    public JewelryInit jryInit;
    // Opens the shop on a tab (3 the diamonds): that tab shown and its button white.
    public void InAppPotionStonPopUpList(int tab)
    {
        POPUP_OPEN(aInit_cash.gameObject);
        for (int i = 0; i < aInit_cash.ads_tap.Length; i++)
        {
            NGUITools.SetActive(aInit_cash.ads_tap[i], i == tab);
            aInit_cash.bottomBtn[i].color = i == tab ? Color.white : Color.black;
        }
    }
    public DungeonSwordMng dungeon_SwordMng;
    public Vector3[] SkillButtonPos;
    public Transform swordCenterUIAllPnt;
    public UILabel[] label_etc;
    public bool rebirthTime;
    public bool bossStartPsuse;
    public StageMapping sMapping = new StageMapping();
    public GameObject popup_fur_box;
    public GameObject popup_fur_reward;
    public GameObject popup_fur;
    public GameObject popup_boss_collection;
    public BossCollectionInit bClr_init;
    public ButtonMng notic_no_button;
    public ButtonMng notic_ok_button;
    public UISprite notic_title_bg;
    public UILabel lab_conf_info;
    public static List<GameObject> popup_Tap_LIST = new List<GameObject>();
    public static List<GameObject> popupLIST = new List<GameObject>();
    public static List<FamilyMng> mFamilyMng = new List<FamilyMng>();
    public static List<int> MapMoveEndCnt = new List<int>();
    public static List<BigInteger> list_skill2_coin = new List<BigInteger>();
}
