using System.Collections;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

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
    public void purchaseSucceededSetData(string productId, string state) { throw new System.NotImplementedException(); }
    // The per-second work of the Game scene, ticked by GPGSMng.Func.
    public void Func()
    {
    }
    void Awake()
    {
        gm = this;
    }

    // Starts the clock: GPGSMng.Func ticks Func and the server time each second.
    void Start()
    {
        Singleton<GPGSMng>.GetInstance.StartCoroutine(Singleton<GPGSMng>.GetInstance.Func());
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
    // Adds money × sign (1 or -1) to the player's money; save keeps the save, send also sends the
    // user info to the server (as PSD_Save).
    public void CalculationMoneySave(string money, int sign, bool save = true, bool send = true)
    {
        GameDatabase.GetInstance().DictionarySetData("userData0", 5, (GetAllMoney() + new BigInteger(money) * sign).ToString());
        if (save)
        {
            GPGServiceDataManager.OnlyPrefabSave(0);
        }
        if (send)
        {
            NetworkManager.Instance.UserInfoSender();
        }
    }
    public void IllustType(string key, bool b = false) { throw new System.NotImplementedException(); }
    public void IllustTapOpen(int illustKey, bool b1, bool ill_etc) { throw new System.NotImplementedException(); }
    public float EquipSenderTime;
    public bool EquipSender;
    public float PdPSenderTime;
    public bool PdPSender;
    public float StatSenderTime;
    public bool StatSender;
    public bool nowPopup;
    public PlayerEquipment pEquipment;
    public void PetSizeUpgrade(string type) { throw new System.NotImplementedException(); }
    public void DamagePlusUpgrade() { throw new System.NotImplementedException(); }
    public void ViewInfoRefresh() { throw new System.NotImplementedException(); }
    public void ShowAdsFinished(string adType) { throw new System.NotImplementedException(); }
    public bool updateActionPause;
    public GameType gType;
    public MonsterObjMng now_MonsterObjMng;
    public List<MonsterObjMng> now_MonsterObjList;
    public BigInteger BigIntBigDamage(BigInteger damage, int scaled) { throw new System.NotImplementedException(); }
    public int IntFloat(float value) { throw new System.NotImplementedException(); }
    public IAState ia_expend3;
    public BigInteger FamilyDamageSkillForBigInteger(BigInteger damage, float factor) { throw new System.NotImplementedException(); }
    public UIAtlas atlas_sword_1_100;
    public UIAtlas atlas_sword_101_130;
    public bool MapMove;
    public MakingInData making_InDt;
    public void SetMonsterHp(BigInteger hp, BigInteger maxHp) { throw new System.NotImplementedException(); }
    public UILabel[] damage_tween_label;
    public int dmg_tweenNum;
    public AttackDamageAction[] attacoDamageAction;
    public Animation animation_Player;
    public BigInteger attack_cri_Dmg;
    public void MonsterAttackDamage(BigInteger damage, string source, bool b) { throw new System.NotImplementedException(); }
    public void PetAttackDamageAction(int throwNum) { throw new System.NotImplementedException(); }
    public IllustInit illust_init;
    public void DiamondUseItemBuy(string productName, int x) { throw new System.NotImplementedException(); }
    public void PotionItemBuy(string productName) { throw new System.NotImplementedException(); }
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
    public void InAppPotionStonPopUpList(int tab) { throw new System.NotImplementedException(); }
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
