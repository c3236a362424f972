/*
 * Gathers shared enums, small structs, constants, an integration interface and delegate hooks used
 * across the game. Most enums leave values implicit, so each member's number is its position after
 * the last explicit value, and stored or compared integers keep their meaning only if new names
 * are appended at the end. Enums starting with None or NONE default to that member, while those
 * starting with ON, MOVE or similar default to it instead.
 */
using UnityEngine;
using Boomlagoon.JSON;
using System.Collections.Generic;

#region TADCVIDEOREWARD
/// <summary>
/// None is 0, so an unassigned ADCVideoZoneType field reads as None; Interstitial is 1 and V4VC 2.
/// </summary>
public enum ADCVideoZoneType
{
    None,
    Interstitial,
    V4VC
}


#endregion

public struct Auras0123Posion
{
    public float DmgPercent;      
}

/// <summary>
/// Values after None follow implicitly: Defalt is 1 and X2 through X5 are 2 to 5, so (int)BK_Tag.X3
/// is 3.
/// </summary>
public enum BK_Tag
{
    None = 0
  , Defalt
  , X2
  , X3
  , X4
  , X5
}

/// <summary>
/// Members after NONE count up from 1, so MatBox_c is 7; inserting a member shifts every later
/// value.
/// </summary>
public enum BTN
{
    NONE = 0,
    Select,
    ExpendSelect,
    DayDgItemSelect,
    JewelryBox,
    MatBox_ss,
    DiaBox,
    MatBox_c,
    MatBox_b,
    MatBox_a,
    MatBox_s,
    fmy_ticket_b,
    fmy_ticket_p,
}



/// <summary>
/// Tags are numbered by position from None = 0, so new tags belong at the end; inserting one
/// renumbers every later tag and changes any value already stored as an int, including enum fields
/// Unity serializes by number.
/// </summary>
public enum ButtonTag
{
    None = 0,
    UpGradeTapClose,
    ADS,
    TapClose,
    RatingUpRewardBox1,
    RatingUpRewardBox2,
    /// <summary>
    /// Reward tags are not contiguous: TreasureKillReward0 to 2 are 6 to 8 but TreasureKillReward3
    /// to 5 are 29 to 31, so offsetting from TreasureKillReward0 reaches only the first three;
    /// TreasureKill2Reward splits the same way at 9 to 11 and 32 to 34.
    /// </summary>
    TreasureKillReward0,
    TreasureKillReward1,
    TreasureKillReward2,
    TreasureKill2Reward0,
    TreasureKill2Reward1,
    TreasureKill2Reward2,
    bossattacktime_notif,
    bossattacktime_success,
    bossattacktime_fail,
    bossDirectChallenge,
    swordratingupreward,
    Juven_success,
    equipClose_popup,
    timereward,
    longtimereward,
    adsTapClose,
    OptionTapClose,
    OptionTapSave,
    OptionTapSound,
    OptionTaphelp,
    OptionTapCafe,
    OptionTapCard,
    HelpTapClose,
    TreasureKillReward3,
    TreasureKillReward4,
    TreasureKillReward5,
    TreasureKill2Reward3,
    TreasureKill2Reward4,
    TreasureKill2Reward5,
    IllustTapClose,
    PlayerDetailClose,   
    ReviewOpen,
    ReviewClose,
    GPGPAch,
    OptionTapTalk,
    GPGSRank,
    ADSListTapClose,
    JuvenComnfirm,        
    TapCloseButton,
    AppQuit,
    MindFingerONOFF,
    MagicFingerONOFF,
    BuyMindFinger,
    BuyMagicFinger,
    FreeMagicFinger,
    FreeMindFinger,
    OptionPush,
    Reinforce_InAll, 
    Reinforce_InExpress,  
    Reinforce_InPotion,  
    Reinforce_InDia,
    Reinforce_InReinforce,
    Quest_Complete,
    Reinforce_InNone,
    Rebirth_RndExtract,
    Making_Start,
    MakingInfo_Choice,
    Making_ScrView_Panel,
    Oora_Release,
    Oora_Select,
    Oora_SlotChange0,
    Oora_SlotChange1,
    Oora_SlotChange2,
    Oora_SlotChange3,   
    OptionAutoSkill,       
    JewelryTapOpen,
    JewelryTapOpenInvenExpend,
    CafePotion,
    RelicsSell,
    FriendPotion,       
    CloudSaveErr,        
    JuvenReward,
    SwordResultShare,
    CuponTapOpen,
    CuponEnter,
    pCuponSuccess,
    NGUIToolsFalse,
    NGUIToolsTrue,    
    FingerPotionBuy,
    Skill1Evo1,
    Skill1Evo2,
    Skill2Evo1,
    Skill2Evo2,
    DiamondBuyTapMove,
    JewelrySlotChange,
    JewelryAddHole,
    DayCurrentDungeonTap,
    DayDungeonInFree,
    DayDungeonInPotion,
    InAppTapVideo,
    InAppTapCash,    
    sCuponSuccess,
    OptionTutorial,
    PotionBuyTapMove,
    DayDungeonResultClose,
    Ston_Stations,
    Potion_Stations,
    Button_KHC_room,
    OptionAutoSkillChange,
    ADS_InReinforce,
    MainReinforceWaringGoGo,
    ReinforceWaringIngoreClose,
    BossKillVideoRewardBox,
    StartPackage,
    BuyAngelFinger,
    AppVersitonStore,    
    MakingHighSton,
    MakingHighStonCloseTap,
    Reinforce_InHigh1Ston,
    InAppTapDesign,
    BuyMakingDesign,
    InAppBuyPopUp,
    BurnIn,
    QuestAllGet,
    DayDungeonQuitNoti,
    BossDungeonIn,
    BossDungeonRewardClose,
    BossDungeonEndClose,
    BossDungeon24GetKey,
    BossDungeonInKeyCheck,
    NetworkError,
    HackNext,
    InAppTapExpendables,
    InAppExpendablesBuy,
    InAppExpendUse,
    InAppExpendUseClose,
    InAppExpendTapOpen,
    SwordReinforceClose,
    InAppMiddlePackage,
    InAppMiddlePackageClose,
    DayDungeonQuit,
    IntroSignup,
    MailTapOpen,
    MailGetReward,
    asdasdasdqweqwe,
    RecommenderPopUp,
    RecommenderSender,
    MailGetRewardPopUp,
    IntroRollClose,
    Main_MakingTapOpen,
    Main_EquipTapOpen,
    Main_QuestTapOpen,
    Main_RelicTapOpen,
    Main_AdsTapOpen,
    Main_KHCRoomTapOpen,
    Main_PlayerDetaiLTapOpen,
    Main_OptionTapOpen,
    Main_Reinforce,
    IntroNetworkError,
    FamilyAllUp,
    JewelryComni,
    JewelryPurchase,
    JewelryStonRefresh,
    JewelryListTapMove,
    AddHoleMaking,
    SwordJryAddTutoPop,
    DayDgPastStage,
    DayDgNextStage,
    StonBuyTapMove,
    JewelryOpen,
    JewelryBoxOpenSlotAdd,
    JewelryAddHoleDia,
    DayDungeonInStart,
    JuvenRoulette,
    JuvenRouletteStart,
    CityTapOpen,
    OptionDamageText,
    JuvenRouletteClose,
    JuvenRouletteTapClose,
    JuvenRouletteStartNoti,
    JuvenComnfirmNoti,
    JuvenRouletteNone,
    DgSwordLevelUpNoti,
    IntroRollTutoNoti,
    DgSwordMaterialInfo,
    DgSwordUpTuto,
    InAppSuccRewardClose,
    CityInstantCreate,
    FirstUserReward1,
    FirstUserReward2,
    CounsumeItemOnOff,
    TapTutoPopUp,
    InAppExpendUsePause,
    CityBuildingList,
    EquipmentAllUp,
    TimeScaleBuff_Video,
    TimeScaleBuff_Dia,
    TimeScaleBUffDiaBuySyccess,
    RecoveryConfirmPopUp,
    ChoCostumeLevelUpClose,
    TapArrowMaking,
    IOS_GameCenterLoginFail,
    IOS_NoUpdateNextGame,
    InAppMaterialBoxBuyNoti,
    TapDestroy,
    InAppMaterialBoxBuy,
    MeterStoryOpen,
    InChoSword,
    ChoSkillEvoLevelUp,
    MakingTap_MatBoxOpen,
    MakingTap_DiaBoxOpen,
    StotyChoiceView,
    DayQuestReward,
    QuestTap_quest,
    QuestTap_day_quest,
    MainViewDayQuestOptn,
    Roll,
    FiverClose,
    MagicFingerProduct,
    MindFingerProduct,
    MagicFingerDiaBuy,
    MindFingerDiaBuy,
    BossCollectionOpen,
    FiverTimeOver,
    ChoCostAbilityChangeErr,
    DgSwordMaxClose,
    DgSwordMateNo,
    DiaUsePshs_buy_noti,
    DiaUsePshs_buy,
    DiaUseErr,
    DiaUseRebirthErr,
    CloseOkOneButton,
    DiaUseNoDia,
    FiverOnOff,
    CityMaxLevelNotiClose,
    InSwordFiverStart,
    WordMap,
    PopUpCloseNoAction,
    Review_gps_reward_close,
    FamilyRaffle1,
    FamilyRaffle2,
    FamilyMoneyUp,
    FamilyFieldSetGet,
    FamilyDetail,
    FamilySortRating_Init,
    FamilySortWear_Init,
    FamilyRaffle_ps_Noti,
    FamilyRaffle_dia_Noti,
    FamilyDetailChangeInfo,
    FamilyRaffle_Ticket_b,
    FamilyRaffle_Ticket_p,
    FamilyHelpNotic,
    TotalRankOpen,
    FamilyRaffle_Free,
    IOS_GuestLogin,
    FamilyDeployedAllUp,
    ToDayRewardShare,
    Rank1Notice,
    MaterialBook,
    LogOut,
    MakingSpecial_Start,
    OptionRollBook,
    OptionLanguage,
    InformationAgree,
}

/// <summary>
/// Leading-comma layout; values still count up from None = 0, so CityGetList is 1 and
/// CityUpgrade_dLack, the last, is 25.
/// </summary>
public enum CityButtonTag
{
    None = 0
    , CityGetList      //도시 정보 가져오기
    , CityInsert       //도시 정보 추가하기
    , CityUpdate       //도시 정보 수정하기
    , CityDelete       //도시 정보 삭제하기
    , CityClose        //도시 창 닫기
    , CityIdx          //도시 층들 인덱스
    , CityTapClose     //도시 탭 닫기
    , CityFloorBuy     //도시 층 구매하기
    , CityBuildingCreateTap //건물 지으러 가기.
    , CityBuildingUpgradeTap  //건물 업그레이드 하러가기
    , CityBuyTapFloorBuy
    , CityBuildingCreateNoti//건물 생성 확인창 하러가기
    , CityBuildingUpgrade//건물 업그레이드 하러가기
    , CityNowStateProgress//현재건물 진행상황 받기
    , CityInstantCreateTap
    , CityUpgrade_pLack
    , CityUpgrade_sLack
    , CityFreeItemGet
    , CityDetailInfo  //건물 상세 정보
    , CityBuildingCreate
    , CityBuildingDestructionNoti //건물 파괴
    , CityBuildingDestruction//건물 파괴
    , CityFreeProdPush
    , CityOnOff
    , CityUpgrade_dLack
}

/// <summary>
/// ON is 0, so a default-initialized ClickState is ON, not OFF; GRIGI_State, KANGTA_State, the
/// InAppExpendState enums and MoveState (MOVE) start the same way.
/// </summary>
public enum ClickState
{
    ON,
    OFF,
}

/// <summary>
/// PopUp_Buy3Ok is last at 23, apart from PopUp_Buy1Ok and PopUp_Buy2Ok at 6 and 7, so buy popups
/// cannot be picked by offset from PopUp_Buy1Ok.
/// </summary>
public enum CostumeTag
{
    None = 0,
    Release,
    HideOn,
    Select,
    Buy1,
    Buy2,
    PopUp_Buy1Ok,
    PopUp_Buy2Ok,
    PopUp_BuyClose,
    HideOff,
    ListChange,
    MakingStart,
    TapArrowBuySelect,
    TapArrowMaking,
    TapArrowAbility,
    CostumeMaking,
    ChoCostumeSelectUse,
    ChoLvUpAbility_One_Random,
    ChoAbilityNewReNoti,
    ChoAbilityNewReStart,
    ChoAbilityLockCheck,
    ChoAbilityNewReNotiLvZero,
    BuyBattleCoin,
    PopUp_Buy3Ok
}

/// <summary>
/// Numeric limits kept as enum members and read by casting, e.g. (int)DataCount.DC_SwordMax gives
/// 260; every member sets its value explicitly, so order does not matter. Shared values exist:
/// DC_High2StonMaking and M_None are both 0, and DC_EverHoghMaxLv with DC_EverMaxLv0 to 3 and 6 are
/// 400, so ToString may return any of those names and a switch cannot list two of them as cases.
/// </summary>
public enum DataCount
{
    /// <summary>
    /// The nine caps DC_EverMaxLv0 to DC_EverMaxLv8 match DC_EverlastingCnt = 9, and the four
    /// costume part counts match DC_CostumePartCnt = 4; changing one side alone breaks that match.
    /// </summary>
    M_None = 0
    , DC_DungeonDefaultInCount = 1
    , DC_DungeonCharge = 30
    , DC_CityCount = 12
    , DC_CityFloorCount = 16
    , DC_CityBuildingMaxLv = 10
    , DC_DroPsBossKillMapRota = 337
    , DC_DropPsMapRota = 281
    , DC_MaxMeterRankSender = 8000
    , DC_DayDgOpenLevel = 50
    , DC_JewelrTypeCount = 5
    , DC_JewelryLvMax = 10
    , DC_DayDgCount = 5
    , DC_MaxRelicCnt = 40
    , DC_UpgradeInfoCnt = 13
    , DC_ConsumeItemCnt = 4
    , DC_UserInfoCnt = 45
    , DC_MapInfoCnt = 5
    , DC_CostRating = 7
    , DC_CostumePartCnt = 4
    , DC_CostumeHeadCnt = 58
    , DC_CostumeAmorCnt = 39
    , DC_CostumeGlovesCnt = 39
    , DC_CostumeShoesCnt = 39
    , DC_EverlastingCnt = 9
    , DC_UserData4Count = 8
    , DC_Illust_cnt = 152
    , DC_EquipmentMax = 100
    , DC_SwordMax = 260
    , DC_EverLvSwordMaxValue = 100
    , DC_EverHoghMaxLv = 400
    , DC_EverMaxLv0 = 400
    , DC_EverMaxLv1 = 400
    , DC_EverMaxLv2 = 400
    , DC_EverMaxLv3 = 400
    , DC_EverMaxLv4 = 100
    , DC_EverMaxLv5 = 200
    , DC_EverMaxLv6 = 400
    , DC_EverMaxLv7 = 130
    , DC_EverMaxLv8 = 300
    , DC_FamilyCnt = 37
    , DC_FamilyMaxLevel = 200
    , DC_MeterJuvenDecoMax = 15100
    , DC_AncientCoinMeterDropMax = 6000
    , AncientCoinDropMeter = 1000    
    , DC_MeterRelicsXpercent = 3000
    , DC_MaxOnLineDropPs = 3
    , DC_MaxRebirthLevelRating = 2500
    , DC_MaxRebirthRating = 11
    , DC_QuestDetailCnt = 21
    , DC_QuestMaxLevelEnd18 = 40
    , DC_QuestMaxLevelEnd19 = 22
    , DC_High1StonMaking = 4
    , DC_High2StonMaking = 0       
    , DC_MakingMaterialCnt = 26
    , DC_MaxOoraMaking = 5
    , DC_MaxOoraListMax = 5
    , DC_MaxMapNum = 5
    , DC_MaxRotateNum = 600
    , DC_MaxBDRewardRotate = 202
    , DC_RelicsX_MaxMeter = 50000
    , DC_Relics_29_30_31_MeterLimit = 5100    
    , DC_KANGTA_DefaultMaxLv = 100
    , DC_GIRGI_DefaultMaxLv = 100
    , DC_MaxSwordDamagePlus = 130
    , DC_DayDungeonItemCount = 25
    , DC_ToDayQuestCount = 7
    , DC_ItemFPO_x1Cha = 2
    , DC_ItemFPO_x2Cha = 5 
}

/// <summary>
/// None is 0; Hat to Shoes are 2 to 5 and InventoryRelic, the last, is 19.
/// </summary>
public enum EquipButtonTag
{
    None = 0,
    EquipLevelUp,
    Hat,
    Clothes,
    Gloves,
    Shoes,
    PetSizeUp,
    PlusDamageUp,
    InvenroryEquip,
    InvenroryItem,
    InvenroryFamily,
    InvenroryItemLvUp,
    InventoryFamilyLvUp,
    InventoryEverlasting,
    InventoryEverlastingUp,
    SkillEvolutionChange,
    SkillEvolutionUp,
    SkillKangTaEvoLevelUp,
    InventoryEverlastingDgSword,
    InventoryRelic
}
/// <summary>
/// const values are copied into every place that reads them, so a change takes effect only once
/// that code is rebuilt; the semicolon after the brace is an accepted empty declaration.
/// </summary>
internal static class GLinkConfig {
	public const int CafeId = 0;
	public const string NaverLoginClientId = "YOUR_NAVER_CLIENT_ID";
	public const string NaverLoginClientSecret = "YOUR_NAVER_CLIENT_SECRET";
};

public enum GPGSBtnTag
{ 
    None = 0
 	, LogQut
    , Login
}

public enum GRIGI_State
{
    ON,
    OFF,
}

/// <summary>
/// Story = BasicGame makes both names the value 0, so a switch may list only one and ToString on 0
/// may return either; GamePause is 2 and GameTypeChangeWait 4.
/// </summary>
public enum GameType
{
    BasicGame,
    BossDungeon,
    GamePause,
    DayDungeon,
    GameTypeChangeWait,
    Story = BasicGame,
}
/// <summary>
/// Implementers must supply all fifteen members, from the execute calls through article posting
/// with an optional image or video path, user-id sync and widget settings; the trailing semicolon
/// is an empty declaration.
/// </summary>
public interface IGLink {
	void executeHome();
	void executeNotice();
	void executeEvent();
	void executeMenu();
	void executeProfile();
	void executeArticle( int articleId );
	void executeArticlePost( int menuId, string subject, string content );
	void executeArticlePostWithImage( int menuId, string subject, string content, string filePath );
	//RealDevice 전용 (v5.5이상)
	void executeArticlePostWithVideo( int menuId, string subject, string content, string filePath );

	void syncGameUserId( string gameUserId );

	//윙미터 v5.0 공유
	void startWidget();
	void stopWidget();
	//v5.2 videoRecord 지원
	void setUseWidgetVideoRecord(bool useVideoRecord);
	//v5.4.2, SDK unload할때 윙미터의 하루에 한번씩 닫기를 표시할지 안할지 결정함. 디폴트는 unload할때 표시함.
	void setShowWidgetWhenUnloadSDK( bool useWidget );

	//v5.5 GMarket 이동
	void executeMore();
};

public enum ILLUST_REWARD_BTN{
    None,
    Reward
}


/// <summary>
/// The four InAppExpendState enums are separate types with the same members; a value of one cannot
/// be assigned to another without a cast through int.
/// </summary>
public enum InAppExpendState_0
{
    ON,
    OFF,
}

public enum InAppExpendState_1
{
    ON,
    OFF,
}

public enum InAppExpendState_2
{
    ON,
    OFF,
}

public enum InAppExpendState_3
{
    ON,
    OFF,
}



/// <summary>
/// Null here is an ordinary member with value 10, not a null reference and not the default (None,
/// 0); SlotAllOpen, the last, is 21.
/// </summary>
public enum JewelryButtonTag
{
    None = 0,
    JewelrySelect,
    SwordJewelryWearing,
    SwordJewelryVacate,
    SwordJewelryVacateSelectSlot,
    JewelryInvenExpend,
    JewelryTapInvenExpend,
    JewelryTapList,
    JewelryTapCombination,
    JewelryTapPurchase,
    Null,
    JewelryAddHole,
    JewelryVacateNoSlot,
    JewelryComniNotic,
    JewelryPurchSelect,
    JewelryPurchaseNotic,
    JewelryFreeRefresh,
    JewelryStonRefresh,
    JewelryAllSelect,
    JewelryAddHoleDia,
    JewelryAddHoleMkNo,
    SlotAllOpen
}

public enum KANGTA_State
{
    ON,
    OFF,
}

/// <summary>
/// True and False are enum members (1 and 2), not bools: they do not convert to bool, and an
/// unassigned value is Idle (0).
/// </summary>
public enum MakingProgressState
{
    Idle
    , True        
    , False
}

/// <summary>
/// Success (1) and Fail (2) are distinct from Result_SUCCESS (3) and Result_FAIL (4); a check
/// against one pair does not match the other.
/// </summary>
public enum MakingResult
{
    None = 0,
    Success,
    Fail, 
    Result_SUCCESS,
    Result_FAIL,
}

public enum MakingSelInfoBTN
{
    NONE = 0,
    Select,
    SpecialSelect,
}

public enum MoveState
{
    MOVE,
    STOP,
}


/// <summary>
/// InGameChrt is 0 and the default; InGame entries take even values and List entries odd ones, e.g.
/// PetList is 3.
/// </summary>
public enum ObjectType
{
    InGameChrt,
    ChrtList,    
    IngamePet,
    PetList,
    InGameTch,
    TchList,
    InGameCost,
    CostList
}



public enum OnPressTag
{
    None = 0,
    Screen_atk, 
    Sword_rf,
}

/// <summary>
/// Every field is a reference type, so default(OoraPercent) holds nulls that must be filled before
/// use, and copying the struct copies only references, so both copies share the same lists and
/// arrays.
/// </summary>
public struct OoraPercent{
    public List<int> oora_percent; // 레벨당 확룰 퍼센트.
    public List<OoraPropertyApply> oora_ppty_apply; //레벨당 속성
    public List<OoraPropertyApply> oora_on; 
    public Vector3[] oora_on_position;
    public int[] oora_spr_depth; 
}

public enum OutLineColor
{
    NoColor,
    Red,
}


public enum ParticleOffType
{
    Invoke,
    Corutin,
}

public enum PurchaseInAppTag
{
    None = 0
}

public enum PurchaseTypeTag
{
    None = 0
  , Cash   
  , G_Cash_Ston
  , G_Cash_Dia
  , G_Cash_Potion
}

public enum RebirthButtonTag
{
    None = 0,
    RebirthLevelUp,
    RebirthSell,
    MaxLevel,
    EvolutionLevelUpNoti,
    EvolutionLevelUp,
}

public enum SingleProductTag
{
    NONE,
    POTION,
    STON,
    DIAMOND,
    HIGHSTON,
}

public enum SpecialAuroraActive
{
    NONE,
    ACTIVE1,
    ACTIVE2,
    ACTIVE3,
    ACTIVE4,
}


public enum SwordReinforceState
{
    NONE = 0,
    RF_TRUE,
    RF_FALSE,
    Progress,
   
}

public enum TESTKEY
{
    NONE = 0,
    TEST_KEY,
    Encode,
    Decode
}

/// <summary>
/// Delegate type for handlers taking one parsed JSONObject; any method with that signature can be
/// assigned.
/// </summary>
public delegate void TReceiveJson(JSONObject jsonObj);

/// <summary>
/// Each static field holds one delegate list shared process-wide, is null until assigned, and
/// throws NullReferenceException if invoked while null, so invoke through a null check or
/// ?.Invoke(). Assigning with = replaces earlier handlers while += adds to them; the five
/// no-argument delegate types are still distinct types.
/// </summary>
public static class VoidDelegate
{   
    public static DelegateMember delFunc;
    public static ShareReward shrRwd;
    public static MainShareOn shr_main_On;
    public static MainShareOff shr_main_Off;
    public static NetSenderAction netSendeAction;
    public delegate void DelegateMember();
    public delegate void ShareReward();
    public delegate void MainShareOn();
    public delegate void MainShareOff();
    public delegate void NetSenderAction();   
}

/// <summary>
/// tap0 is 2, so tapN has value N + 2: (int)UnLockTapButtonTag.tap3 is 5.
/// </summary>
public enum UnLockTapButtonTag
{
    None = 0,
    Close,
    tap0,
    tap1,
    tap2,
    tap3,
    tap4,
}
