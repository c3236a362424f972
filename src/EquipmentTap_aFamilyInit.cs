/*
 * Shows the player's owned family entries, held as JSON in FamilyClass.json_sv_data_family, as a
 * recycled scroll list, and runs two raffles, detail popups, field placement and bulk money
 * level-ups against that same array. InitSetData is the hub: it recomputes damage, updates ticket
 * and price labels, builds an index order for the chosen sort and hands it to ud_panel2, whose
 * callback binds each row and records it in row_dic by array position. Raffle1 and Raffle2 check
 * funds or tickets, then the RaffleResultView coroutine edits the local JSON, sends insert or
 * update requests, charges the cost, reloads the list and redraws with the remembered sort. The
 * level-up coroutines spend from a snapshot of total money and then redraw and re-evaluate the
 * bulk buttons. raffle_state keeps two draws from overlapping.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boomlagoon.JSON;
using ScottGarland;

public class EquipmentTap_aFamilyInit : MonoBehaviour
{
  //전체 스크롤뷰
  [SerializeField]
  private UIDraggablePanel2 ud_panel2;

  //No family 부분
  [SerializeField]
  private GameObject NoFamily;
  [SerializeField]
  private GameObject ListSortButtonRoot;
  [SerializeField]
  private ButtonMng b_sort_rating; //정렬버튼
  [SerializeField]
  private UILabel b_l_sort_rating;
  [SerializeField]
  private ButtonMng b_sort_wear;   //정렬버튼
  [SerializeField]
  private UILabel b_l_sort_wear;
  [SerializeField]
  private UILabel family_allDmg;   //추옵뎀

  //뽑기 오브젝트들
  [SerializeField]
  private GameObject ps_raffle;     //p, s 뽑기
  [SerializeField]
  private GameObject dia_raffle;    //d 뽑기
  [SerializeField]
  private GameObject b_ticket;      //p, s 티켓
  [SerializeField]
  private GameObject p_ticket;      //dia 티켓
  [SerializeField]
  private UILabel b_ticket_cnt;     //p, s 티켓
  [SerializeField]
  private UILabel p_ticket_cnt;     //dia 티켓

  //데이터 두개 따로 받아서 그룹으로 보여줘야 하니... 고르기는 힘드나...
  private Dictionary<int, EquipmentTap_aFamilyInfo> row_dic = new Dictionary<int, EquipmentTap_aFamilyInfo>();
  public bool et_FamilyOpenBool = false;
  /// <summary>
  /// Last order passed to InitSetData; SortBeforeInit and SetInitData redraw with it so reopening
  /// the tab or finishing a raffle keeps the same order.
  /// </summary>
  [SerializeField]
  private string before_sort = string.Empty;
  /// <summary>
  /// Order the rating button applies on its next tap; RatingSortText rewrites it on every redraw so
  /// successive taps alternate.
  /// </summary>
  [SerializeField]
  private string s_sort_rating_type = string.Empty;   //number(0~37), high_rating(높은 레어 순), low_rating(낮은 레어 순)
  [SerializeField]
  private string s_sort_wear_type = string.Empty;     //number(0~37), no_wear(착용중이 아닌 형제 우선), high_level(착용중 우선 높은 레벨순), low_level(착용중 우선 낮은 레어순)

  //리프레쉬 시간
  private float refTime = 1f;

  /// <summary>
  /// The first OnEnable only sets this and returns without building the list; every later enable
  /// runs SetInitData.
  /// </summary>
  private bool first = false;  //Start 1번만

  public List<EquipmentTap_aFamilyInfo> temp = new List<EquipmentTap_aFamilyInfo>();

  [SerializeField]
  private UIProgressBar rfl_presBar;     //뽑기 프로그래스바
  [SerializeField]
  private UILabel rfl_presBarCnt;        //뽑기 프로그래스바 카운트
  [SerializeField]
  private ButtonMng b_raffle_ps;         //뽑기
  [SerializeField]
  private ButtonMng b_raffle_d;          //코뿔소 뽑기
  [SerializeField]
  private UILabel l_raffle_p;            //천 가격
  [SerializeField]
  private UILabel l_raffle_s;            //백만 가격
  [SerializeField]
  private UILabel l_raffle_x1dia;        //x1 가격(d)
  [SerializeField]
  private UILabel l_raffle_d;            //코뿔소 뽑기 가격
  [SerializeField]
  private UILabel l_no_fmy_raffle_p;     //뽑기 천 가격 (안가진뽑기 가격 천)
  [SerializeField]
  private UILabel l_no_fmy_raffle_s;     //뽑기 백만 가격 (안가진뽑기 가격 백만)
  [SerializeField]
  private UILabel l_no_fmy_raffle_x1dia; //뽑기 x1 가격(d)
  [SerializeField]
  private UILabel l_no_fmy_raffle_d;     //코뿔소 뽑기 가격
  [SerializeField]
  private UISprite[] l_raffle_icon;      //뽑기 아이콘 스톤(0) 하이스톤(1)
  
  //뽑기 중이다 아니다
  public bool raffle_state = false;

  //뽑기결과 팝업
  private aFamilyRaffleResult afr_r;
  //팝업 gameobject
  private GameObject raffle_result;

  //상세보기 팝업
  private GameObject dtl_obj;   //상세보기팝업
  private aFamilyDetail af_d;   //상세보기스크립트

  //모두 업데이트
  [SerializeField]
  private ButtonMng allup_bm;     //모두 업데이트 버튼
  [SerializeField]
  private UISprite allup_bg;      //버튼 색 체인지
  [SerializeField]
  private UILabel allup_txt;      //버튼 글씨 체인지
  [SerializeField]
  private ButtonMng Deployed_all_bm;     //모두 업데이트 버튼
  [SerializeField]
  private UISprite Deployed_all_bg;      //버튼 색 체인지
  [SerializeField]
  private UILabel Deployed_all_txt;      //버튼 글씨 체인지

  //리스트 아이템 갱신
  public void RefreshInit(int key)
  {
    // key is a position in FamilyClass.json_sv_data_family, the same key the panel callback
    // stores, with -1 for the trailing not-owned row; positions never bound to a row are ignored.
    if (row_dic.ContainsKey(key) == true)
    {
      row_dic[key].SetDataRefresh();
    }
  }

  //레어도 정렬
  public void SortRatingInit()
  {
    // Uses the order RatingSortText prepared on the previous redraw, so with a previous order of
    // high_rating this applies low_rating and the next tap goes back.
    InitSetData(s_sort_rating_type, true);
  }

  //착용여부 정렬
  public void SortWearInit()
  {
    InitSetData(s_sort_wear_type, true);
  }

  //이전 정렬로 다시 표시
  public void SortBeforeInit(bool repos_ref = false)
  {
    // repos_ref is passed on as InitSetData's reset_position argument.
    InitSetData(before_sort, repos_ref);
  }

	// Use this for initialization
	void Start()
  {
    // Puts the scroll view at its starting position when the component first starts.
    ud_panel2.ResetPosition();
  }

  /// <summary>
  /// For each raffle, shows either the currency button or the ticket button: a count of 0 or less
  /// shows the currency object, any positive count shows the ticket object with a label such as
  /// "x3".
  /// </summary>
  private void Raffle_Ticket()
  {
    int temp_ticket_b = NetworkManager.Instance.mi_fmy_ticket_b;
    int temp_ticket_p = NetworkManager.Instance.mi_fmy_ticket_p;

    // GameManager.sb is a shared StringBuilder, so it is cleared before each label is built or old
    // text from other callers would be prepended.
    GameManager.StringBuilderRemove();
    b_ticket_cnt.text = GameManager.sb.Append("x").Append(temp_ticket_b).ToString();
    GameManager.StringBuilderRemove();
    p_ticket_cnt.text = GameManager.sb.Append("x").Append(temp_ticket_p).ToString();

    if (temp_ticket_b <= 0)
    {
      NGUITools.SetActive(ps_raffle, true);
      NGUITools.SetActive(b_ticket, false);
    }
    else
    {
      NGUITools.SetActive(ps_raffle, false);
      NGUITools.SetActive(b_ticket, true);
    }

    if (temp_ticket_p <= 0)
    {
      NGUITools.SetActive(dia_raffle, true);
      NGUITools.SetActive(p_ticket, false);
    }
    else
    {
      NGUITools.SetActive(dia_raffle, false);
      NGUITools.SetActive(p_ticket, true);
    }
  }

  /// <summary>
  /// Rebuilds the whole list view; called on reopen, after raffles, after bulk level-ups and by the
  /// sort buttons, with high_rating when no order is given.
  /// </summary>
  public void InitSetData(string sort_type = "high_rating", bool reset_position = false)
  {
    //추옵 계산
    GameDatabase.GetInstance().gInfoValue.SettingFamilyDamage();
    // Ticket and damage labels are refreshed on every redraw, not only when tickets change.
    Raffle_Ticket();

    // Stored before RatingSortText runs so the rebuilt button labels and the remembered order
    // describe the same sort.
    before_sort = sort_type;
    RatingSortText(sort_type);
    AllDamageLabel();

    //패밀리가 아예 하나도 없을 때 - dataCnt = 1는 맨마지막-100부분
    int temp_data_cnt = FamilyClass.json_sv_data_family.Length + 1;
    // The row count is the owned count plus one for the trailing not-owned entry, so 5 owned gives
    // 6 rows; a count of 1 means nothing is owned, which shows the NoFamily panel and hides the
    // sort buttons.
    if (temp_data_cnt == 1)
    {
      NGUITools.SetActive(NoFamily, true);
      NGUITools.SetActive(ListSortButtonRoot, false);
    }
    else
    {
      NGUITools.SetActive(NoFamily, false);
      NGUITools.SetActive(ListSortButtonRoot, true);
    }

    //가지고 있는 데이터 갯수
    int haveFamily = FamilyClass.json_sv_data_family.Length;

    //이펙트 sort_type 담음
    List<int> sort_list = new List<int>();
    // The -1 sentinel sits at sort_list index 0, so panel index 0 always binds SetData(-1) and
    // owned positions follow from index 1.
    sort_list.Add(-1);  //제일 마지막은 무조건 '안가진+' 이걸로 표시

    if (sort_type == "high_rating")
    {
      // Descending array positions: with 3 owned entries sort_list becomes [-1, 2, 1, 0].
      for (int i = haveFamily - 1; i >= 0; i--)
      {
        sort_list.Add(i);
      }
    }
    else if (sort_type == "low_rating")
    {
      // Ascending array positions: with 3 owned entries sort_list becomes [-1, 0, 1, 2].
      for (int i = 0; i < haveFamily; i++)
      {
        sort_list.Add(i);
      }
    }
    else if (sort_type == "ok_wear")
    {
      // Entries with nonzero f_use come first and unused ones after, each group keeping array
      // order: f_use values [0, 1, 0, 2] give [-1, 1, 3, 0, 2].
      List<int> use_list = new List<int>();
      List<int> not_use_list = new List<int>();

      for (int i = 0; i < haveFamily; i++)
      {
        int uCheck = int.Parse(FamilyClass.json_sv_data_family[i].Obj["f_use"].Str);
        if (uCheck != 0)
        {
          use_list.Add(i);
        }
        else
        {
          not_use_list.Add(i);
        }
      }

      for (int i = 0; i < use_list.Count; i++)
      {
        sort_list.Add(use_list[i]);
      }
      for (int i = 0; i < not_use_list.Count; i++)
      {
        sort_list.Add(not_use_list[i]);
      }
    }
    else if (sort_type == "no_wear")
    {
      // Here use_list collects the f_use == 0 entries, so unused ones lead: f_use values [0, 1, 0,
      // 2] give [-1, 0, 2, 1, 3].
      List<int> use_list = new List<int>();
      List<int> not_use_list = new List<int>();

      for (int i = 0; i < haveFamily; i++)
      {
        int uCheck = int.Parse(FamilyClass.json_sv_data_family[i].Obj["f_use"].Str);
        if (uCheck == 0)
        {
          use_list.Add(i);
        }
        else
        {
          not_use_list.Add(i);
        }
      }

      for (int i = 0; i < use_list.Count; i++)
      {
        sort_list.Add(use_list[i]);
      }
      for (int i = 0; i < not_use_list.Count; i++)
      {
        sort_list.Add(not_use_list[i]);
      }
    }
    else
    {
      // Any other string, including the "rating" value the bulk level-up switch can set, falls
      // back to the same descending order as high_rating.
      for (int i = haveFamily - 1; i >= 0; i--)
      {
        sort_list.Add(i);
      }
    }


    //패밀리 데이터 던져주고 스크롤뷰 리프레쉬
    ud_panel2.Init(temp_data_cnt, (item, index) =>
    {
      // Called by the panel for each row it shows, with the row's panel index; sort_list maps that
      // to an array position, and the row is stored under it so RefreshInit and NowRefresh can
      // update it later.
      EquipmentTap_aFamilyInfo tempEquipInfo = item.Target.GetComponent<EquipmentTap_aFamilyInfo>();
      int use_idx = sort_list[index];

      tempEquipInfo.SetData(use_idx);
      // Recycled row objects rebind to new positions, so an existing key is overwritten with the
      // row now showing it instead of throwing on a duplicate Add.
      if (row_dic.ContainsKey(use_idx) == true)
      {
        row_dic[use_idx] = tempEquipInfo;
      }
      else
      {
        row_dic.Add(use_idx, tempEquipInfo);
      }
    });

    // Raffle labels are refreshed after the list is bound, then the scroll is reset to the start.
    RaffleInit();
    ud_panel2.ResetPosition();
  }

  /// <summary>
  /// Builds the total-damage label: takes the sum from
  /// aFamilyDatabase.FieldFamilyAllDamage("equip"), loads template 306 of the etc_string table,
  /// turns literal "\n" sequences into line breaks and inserts the money-formatted total through
  /// StringChangeInput.
  /// </summary>
  public void AllDamageLabel()
  {
    BigInteger temp_all_damage = aFamilyDatabase.FieldFamilyAllDamage("equip");
    string pop_string = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[306].ToString().Replace("\\n", "\n");
    string[] tempStrArr = { GameManager.ConvertMoneyToString(temp_all_damage.ToString()) };

    family_allDmg.text = GameDatabase.GetInstance().StringChangeInput(pop_string, tempStrArr).ToString();
  }

  //update
  void Update()
  {
    // Unscaled time keeps this countdown running when Time.timeScale is changed, so the damage
    // label still refreshes about once a second.
    refTime -= Time.unscaledDeltaTime;
    if (refTime < 0f)
    {
      AllDamageLabel(); 
      refTime = 1f;
    }
  }

  void OnEnable()
  {
    // Skips the first enable, which happens when the object is first activated.
    if (first == false) {
      first = true;
      return;
    }
    SetInitData();
  }

  /// <summary>
  /// Runs InitSetData first because FamilyAllLevelUpCheck may call NowRefresh, which updates the
  /// rows InitSetData just recorded in row_dic.
  /// </summary>
  public void SetInitData()
  {
    InitSetData(before_sort);
    FamilyAllLevelUpCheck();
  }

  //돈으로 레벨업
  public void MoneyLevelUp(int indx, int fIdx, EquipmentTap_aFamilyInfo af = null)
  {
    //소모 돈 - FamilyClass.mUpPrice(temp_indx)
    JSONObject tempJson = FamilyClass.json_sv_data_family[indx].Obj;
    // indx is an array position; the price comes from FamilyClass.mUpPrice at the current level,
    // before the increment.
    int temp_f_level = int.Parse(tempJson["f_level"].Str);
    BigInteger temp_m = FamilyClass.mUpPrice(temp_f_level);

    // The price is passed to CalculationMoneySave with -1 and false.
    GameManager.gm.CalculationMoneySave(temp_m.ToString(), -1, false);
    ++temp_f_level;
    // Level is capped at 200: 199 becomes 200, and a level already at 200 stays there.
    if (temp_f_level >= 200) {
      temp_f_level = 200;
    }
    // The new level is written back into the shared JSON as a string, where the list rows and the
    // bulk level-up code read it.
    FamilyClass.json_sv_data_family[indx].Obj["f_level"] = temp_f_level.ToString();
    // Damage is recomputed from the updated level array.
    GameDatabase.GetInstance().gInfoValue.SettingFamilyDamage();
  }

  #region 뽑기 초기화
  //뽑기 찌라시 셋팅
  public void RaffleInit()
  {
    // mi_f_raffle1 counts paid raffle1 draws; RaffleResultView raises it by one per cash draw, and
    // it drives both the progress bar and the high-stone switch.
    int temp_rfl_cnt = NetworkManager.Instance.mi_f_raffle1;

    // Raffle1_prc returns the two raffle1 prices, potion at index 0 and stone at index 1.
    int[] prc_price = FamilyClass.Raffle1_prc();
    int raffle_p = prc_price[0];
    int raffle_s = prc_price[1];              
    int raffle_d = FamilyClass.Raffle2_prc();

    int temp_p = GameDatabase.GetInstance().gInfoValue.PotionAll();
    int temp_s = GameDatabase.GetInstance().gInfoValue.StonAll();
    int temp_d = GameDatabase.GetInstance().gInfoValue.DiamondAll();

    //프로그래스바 설정
    if (temp_rfl_cnt == 0)
    {
      rfl_presBar.value = 0f; 
      rfl_presBarCnt.text = "0/10";
    }
    else
    {
      // The bar shows progress within each cycle of 10 draws: 13 draws gives 3/10 and 0.3, while
      // 20 draws gives a full 10/10 rather than 0; only a count of exactly 0 shows an empty bar.
      int bar_cnt = temp_rfl_cnt % 10;
      if (bar_cnt == 0)
      {
        bar_cnt = 10;
      }
      rfl_presBar.value = bar_cnt / 10f;

      GameManager.StringBuilderRemove();
      rfl_presBarCnt.text = GameManager.sb.Append(bar_cnt).Append("/10").ToString();
    }

    GameManager.StringBuilderRemove();
    // Each price label is shared by the owned-list and no-family versions of the raffle buttons so
    // both always show the same price.
    string raf_p_label = GameManager.sb.Append("x").Append(raffle_p).ToString();
    l_raffle_p.text = raf_p_label;
    l_no_fmy_raffle_p.text = raf_p_label;

    GameManager.StringBuilderRemove();
    string raf_s_label = GameManager.sb.Append("x").Append(raffle_s).ToString();
    l_raffle_s.text = raf_s_label;
    l_no_fmy_raffle_s.text = raf_s_label;

    GameManager.StringBuilderRemove();
    string raf_d_label = GameManager.sb.Append("x").Append(raffle_d).ToString();
    l_raffle_d.text = raf_d_label;
    l_no_fmy_raffle_d.text = raf_d_label;

    //하이스톤 변경
    if (temp_rfl_cnt >= FamilyClass.rfl_chng_hs_1)
    {
      // From rfl_chng_hs_1 paid draws on, the second raffle1 cost is shown as high stone;
      // RaffleResultView uses the same threshold to choose which stone it consumes.
      temp_s = GameDatabase.GetInstance().gInfoValue.HighStonAll();

      l_raffle_icon[0].spriteName = "main-copy_06";
      l_raffle_icon[1].spriteName = "high_ston";
    }
    else
    {
      l_raffle_icon[0].spriteName = "main-copy_06";
      l_raffle_icon[1].spriteName = "main-copy_39";
    }

    // The two sprites can differ in size, so each is reset to its native size after a name change.
    l_raffle_icon[0].MakePixelPerfect();
    l_raffle_icon[1].MakePixelPerfect();
  }
  #endregion

  #region 뽑기
  public void Raffle1(string raf_type)
  {
    // A draw in progress ignores further taps until RaffleResultView clears the flag.
    if (raffle_state == true)
    {
      return;
    }

    // RaffleResultList(0) supplies the f_idx values to draw; when it is empty, notice 504 is shown
    // and nothing is charged.
    List<int> raffle_f_idx = FamilyClass.RaffleResultList(0);
    if (raffle_f_idx.Count == 0)
    {
      //뽑아야할 데이터가 멀까요... 생긴심빠... 리젠할 녀석이 없습니다.
      GameManager.gm.NotiTextPopUp(504, null, ButtonTag.PopUpCloseNoAction);
    }
    else
    {
      // A cash draw needs the potion price, the stone price (in high stone when Raffle_StonType()
      // returns "h1_ston") and at least 1 diamond.
      if (raf_type == "cash")
      {
        int[] raffle_ps = FamilyClass.Raffle1_prc();
        int raffle_p = raffle_ps[0];
        int raffle_s = raffle_ps[1];

        int temp_p = GameDatabase.GetInstance().gInfoValue.PotionAll();
        int temp_s = GameDatabase.GetInstance().gInfoValue.StonAll();
        int temp_d = GameDatabase.GetInstance().gInfoValue.DiamondAll();

        if (FamilyClass.Raffle_StonType() == "h1_ston")
        {
          temp_s = GameDatabase.GetInstance().gInfoValue.HighStonAll();
        }

        if (temp_p >= raffle_p && temp_s >= raffle_s && temp_d >= 1)
        {
          GameManager.gm.POPUP_CLOSE(GameManager.OBJ_Notic);
          //코루틴으로 돌리기
          StartCoroutine(RaffleResultView("raffle1", raffle_f_idx, "cash"));
        }
        else
        {
          //재화 부족 팝업
          if (temp_p < raffle_p)
          {
            // Only the first shortage is reported, checked in the order potion, stone, diamond.
            GameManager.gm.NotiTextPopUp(103, null, ButtonTag.PotionBuyTapMove);
          }
          else if (temp_s < raffle_s)
          {
            if (FamilyClass.Raffle_StonType() == "h1_ston")
            {
              GameManager.gm.NotiTextPopUp(487, null, ButtonTag.StonBuyTapMove);
            }
            else
            {
              GameManager.gm.NotiTextPopUp(104, null, ButtonTag.StonBuyTapMove);
            }
          }
          else if (temp_d < 1)
          {
            GameManager.gm.NotiTextPopUp(73, null, ButtonTag.DiamondBuyTapMove);
          }
        }
      }
      else if (raf_type == "ticket")
      {
        // Raffle1 tickets are the b count; the count is only lowered after the draw has been
        // processed.
        if (NetworkManager.Instance.mi_fmy_ticket_b <= 0)
        {
          //티켓 부족 팝업
          GameManager.gm.NotiTextPopUp(517, null, ButtonTag.PopUpCloseNoAction);
        }
        else
        {
          StartCoroutine(RaffleResultView("raffle1", raffle_f_idx, "ticket"));
        }
      }
      else if (raf_type == "free")
      {
        // The free draw has no cost check here; RaffleResultView calls GetFamilyPick after the
        // draw.
        StartCoroutine(RaffleResultView("raffle1", raffle_f_idx, "free"));
      }
    }
  }

  public void Raffle2(string raf_type)
  {
    if (raffle_state == true)
    {
      return;
    }

    //정상적으로 데이터를 가져온다.
    List<int> raffle_f_idx = FamilyClass.RaffleResultList(2);

    // RaffleResultList(2) supplies the draw list for the second raffle; empty gives notice 504 as
    // in Raffle1.
    if (raffle_f_idx.Count == 0)
    {
      //뽑아야할 데이터가 멀까요... 생긴심빠... 리젠할 녀석이 없습니다.
      GameManager.gm.NotiTextPopUp(504, null, ButtonTag.PopUpCloseNoAction);
    }
    else
    {
      // Only "cash" and "ticket" are handled here; any other value does nothing.
      if (raf_type == "cash")
      {
        //d비용체크
        int raffle_d = FamilyClass.Raffle2_prc();
        int temp_d = GameDatabase.GetInstance().gInfoValue.DiamondAll();

        if (temp_d >= raffle_d)
        {
          GameManager.gm.POPUP_CLOSE(GameManager.OBJ_Notic);
          //코루틴으로 돌리기
          StartCoroutine(RaffleResultView("raffle2", raffle_f_idx, "cash"));
        }
        else
        {
          //재화 부족 팝업
          GameManager.gm.NotiTextPopUp(73, null, ButtonTag.DiamondBuyTapMove);
        }
      }
      else if (raf_type == "ticket")
      {
        // Raffle2 tickets are the p count, lowered by one in RaffleResultView.
        if (NetworkManager.Instance.mi_fmy_ticket_p <= 0)
        {
          //티켓 부족 팝업
          GameManager.gm.NotiTextPopUp(517, null, ButtonTag.PopUpCloseNoAction);
        }
        else
        {
          StartCoroutine(RaffleResultView("raffle2", raffle_f_idx, "ticket"));
        }
      }
    }
  }

  //뽑기 진행 및 뽑기 결과 갱신과 애니메이션
  IEnumerator RaffleResultView(string raf_type, List<int> raffle_f_idx, string cash_ticket)
  {
    // The flag and the loading overlay stay on until the end of the coroutine, across its waits.
    raffle_state = true;
    GameManager.gm.LoadingOpen();

    //갱신 여부 확인하기 위해서 -> 뽑은 인덱스, Update or New, 추가로 확정능력치 증가 레벨이 0 or 1
    List<object[]> raf_result = new List<object[]>();

    // For each drawn f_idx an object[4] is built and passed to afr_r.SetData: [0] f_idx, [1] "New"
    // or "Old", [2] "ever_up_ok" or "ever_up_no", [3] the new f_p_level or 0; [2] and [3] stay
    // null for new entries.
    for (int i = 0; i < raffle_f_idx.Count; i++)
    {
      object[] o_raf_result = new object[4];

      bool b_insert = true;
      JSONObject sv_obj = new JSONObject();

      // Linear search of the owned array by f_idx decides whether the draw is a duplicate or a new
      // insert.
      for (int j = 0; j < FamilyClass.json_sv_data_family.Length; j++)
      {
        int temp_f_idx = int.Parse(FamilyClass.json_sv_data_family[j].Obj["f_idx"].Str);

        if (temp_f_idx == raffle_f_idx[i])
        {
          //이미 가지고 있다!
          b_insert = false;

          // A duplicate raises f_count in the local JSON by one before the threshold check, so the
          // new copy counts toward it.
          int temp_count = int.Parse(FamilyClass.json_sv_data_family[j].Obj["f_count"].Str);
          temp_count = temp_count + 1;
          FamilyClass.json_sv_data_family[j].Obj["f_count"] = temp_count.ToString();

          //f_ever_up 계수 증가시키기
          JSONObject tempData = FamilyClass.FamilyInfo(raffle_f_idx[i]);
          int temp_rating = int.Parse(tempData["f_rating"].Str);     //레어정보
          int now_ever_lv = int.Parse(FamilyClass.json_sv_data_family[j].Obj["f_p_level"].Str);  //f_idx 데이터에서 something
          int n_f_count = 0;

          // The threshold is the sum of ever_up_count[rating, l] for the first now_ever_lv
          // columns: at f_p_level 2 with table values 1 and 2 for that rating, the count must
          // reach 3.
          for (int l = 0; l < 10; l++)
          {
            if (l < now_ever_lv)
            {
              n_f_count = n_f_count + FamilyClass.ever_up_count[temp_rating, l];
            }
            else
            {
              break;
            }
          }

          // f_p_level rises by at most one per drawn copy and never beyond 10.
          if (temp_count >= n_f_count && now_ever_lv < 10)
          {
            //찾은 인덱스를 가지고 있고 뽑기에서 해당 인덱스를 찾으면 이곳에 도달
            now_ever_lv = now_ever_lv + 1;
            o_raf_result[2] = "ever_up_ok";
            o_raf_result[3] = now_ever_lv;

            // Reaching f_p_level 5 triggers the illustration keyed "familyEver5_" plus the f_idx.
            if (now_ever_lv == 5)
            {
              GameManager.StringBuilderRemove();
              string ever5_fIlst_key = GameManager.sb.Append("familyEver5_").Append(temp_f_idx).ToString();

              GameManager.gm.IllustType(ever5_fIlst_key);
            }

            if (now_ever_lv >= 10)
            {
              //5단계 올리면 1단계 돌아오는 버그가 있었음 이부분 잡기 위해서 코딩 작성
              now_ever_lv = 10;
            }

            FamilyClass.json_sv_data_family[j].Obj["f_p_level"] = now_ever_lv.ToString();
          }
          else
          {
            o_raf_result[2] = "ever_up_no";
            o_raf_result[3] = 0;
          }

          // sv_obj points at the updated entry so the update request below sends the new level and
          // count.
          sv_obj = FamilyClass.json_sv_data_family[j].Obj;
          break;
        }
      }

      int frl_f_idx = raffle_f_idx[i];
      if (b_insert == true)
      {
        // A drawn value of -100 inserts nothing, and its result row is added with all four slots
        // null.
        if (frl_f_idx != -100)
        {
          //새로 인서트하고 
          JSONObject new_info = FamilyClass.FamilyInfo(frl_f_idx);
          int t_f_rating = int.Parse(new_info["f_rating"].Str);
          int t_f_p_level = 1;

          o_raf_result[0] = frl_f_idx;
          o_raf_result[1] = "New";

          // New entries start at f_p_level 1; a 0.2 s pause follows each insert request before the
          // next draw is processed.
          NetworkManager.Instance.aFamilyInsertSender(frl_f_idx, t_f_p_level);

          yield return new WaitForSeconds(0.2f);
        }
      }
      else
      {
        o_raf_result[0] = frl_f_idx;
        if (o_raf_result[1] == null)
        {
          o_raf_result[1] = "Old";
        }

        // The update sends the entry's current f_p_level, f_count and f_use as just changed above.
        int f_idx = int.Parse(sv_obj["f_idx"].Str);
        int f_p_level = int.Parse(sv_obj["f_p_level"].Str);
        int f_count = int.Parse(sv_obj["f_count"].Str);
        int f_use = int.Parse(sv_obj["f_use"].Str);

        NetworkManager.Instance.aFamilyUpdateSender(frl_f_idx, f_p_level, f_count, f_use);
      }

      raf_result.Add(o_raf_result);
    }

    //뽑기 횟수 및 가격 증가
    if (raf_type == "raffle1")
    {
      // Costs are charged once, after every drawn entry is processed; the stone price goes to the
      // high-stone slot once the paid count has reached rfl_chng_hs_1, otherwise to the normal
      // stone slot, and one diamond is consumed either way.
      if (cash_ticket == "cash")
      {
        int rfl_count = NetworkManager.Instance.mi_f_raffle1;
        int[] raffle_ps = FamilyClass.Raffle1_prc();
        int raffle_p = raffle_ps[0];
        int raffle_s = raffle_ps[1];

        if (rfl_count >= FamilyClass.rfl_chng_hs_1)
        {
          //하이스톤 소모
          GameDatabase.GetInstance().gInfoValue.PSD_Counsume(raffle_p, 0, 1, raffle_s, false);
        }
        else
        {
          //일반스톤 소모
          GameDatabase.GetInstance().gInfoValue.PSD_Counsume(raffle_p, raffle_s, 1, 0, false);
        }

        // Only cash draws raise the paid count, so tickets and free draws neither advance the
        // progress bar nor move the high-stone threshold.
        NetworkManager.Instance.mi_f_raffle1 = NetworkManager.Instance.mi_f_raffle1 + 1;
      }
      else if(cash_ticket == "ticket")
      {
        NetworkManager.Instance.mi_fmy_ticket_b = NetworkManager.Instance.mi_fmy_ticket_b - 1;
      }
      else if (cash_ticket == "free")
      {
        NetworkManager.Instance.GetFamilyPick();
      }
    }
    else if (raf_type == "raffle2")
    {
      if (cash_ticket == "cash")
      {
        // Raffle2 cash draws consume only diamonds.
        int raffle_d = FamilyClass.Raffle2_prc();

        //다이아 소모
        GameDatabase.GetInstance().gInfoValue.PSD_Counsume(0, 0, raffle_d, 0, false);
      }
      else if (cash_ticket == "ticket")
      {
        NetworkManager.Instance.mi_fmy_ticket_p = NetworkManager.Instance.mi_fmy_ticket_p - 1;
      }
    }

    //유저 정보 갱신
    NetworkManager.Instance.UserInfoSender();

    //뽑기 결과 창 팝업
    if (raffle_result == null)
    {
      // The result popup is created once from the prefab under the popup parent and reused by
      // later draws.
      GameObject raffle_result_obj = Instantiate(GameDatabase.LoadResourcesPrefab("popup_afamily_raffle_result")) as GameObject;
      raffle_result_obj.transform.parent = GameManager.swordUIBoxPopUpParent.transform;
      GameManager.PrefabCreatePRSDefalt(raffle_result_obj);

      raffle_result = raffle_result_obj;
      afr_r = raffle_result_obj.GetComponent<aFamilyRaffleResult>();
    }

    //데이터 베이스 업로드가 완료될 시간을 측정해야 한다.(더 좋은 방법 있으면 친다)
    yield return new WaitForSeconds(0.1f);

    //리스트를 다시 갱신해준다.
    NetworkManager.Instance.aFamilyListSender();

    // A second short pause after requesting the list before the popup opens.
    yield return new WaitForSeconds(0.1f);

    // The popup is opened before SetData fills it with the collected results.
    GameManager.gm.POPUP_OPEN(raffle_result);
    afr_r.SetData(raf_result);

    // The flag is cleared before the redraw so the list's raffle buttons work again.
    raffle_state = false;

    //초기화 함 데이터는 밖에서 이미 다 해줌
    SortBeforeInit(true);
    GameManager.gm.LoadingClose();
  }
  #endregion

  #region 상세보기

  //상세보기로 넘어가자
  public void DetailInfoView(int idx, string ever_up_5ok)
  {
    // idx is an array position in FamilyClass.json_sv_data_family; anything outside it is ignored
    // and no popup opens.
    if (idx >= FamilyClass.json_sv_data_family.Length || idx < 0)
    {
      return;
    }

    // The detail popup and its aFamilyDetail are created once and reused; DetailChangeInfo uses
    // af_d and so depends on this having run.
    if (dtl_obj == null)
    {
      GameObject temp_info_obj = Instantiate(GameDatabase.LoadResourcesPrefab("popup_afamily_detail")) as GameObject;
      temp_info_obj.transform.parent = GameManager.swordUIBoxPopUpParent.transform;
      GameManager.PrefabCreatePRSDefalt(temp_info_obj);

      dtl_obj = temp_info_obj;

      af_d = temp_info_obj.GetComponent<aFamilyDetail>();
    }

    GameManager.gm.POPUP_OPEN(dtl_obj);

    // With "ever_up_5ok" the illustration tab opens as well, its key taken from
    // IllustratorClass.fEver5_dKey at the same idx.
    if (ever_up_5ok == "ever_up_5ok")
    {
      int[] fEver5_dataKey = IllustratorClass.fEver5_dKey;
      int t_ill_key = fEver5_dataKey[idx];

      //ill_etc = true
      GameManager.gm.IllustTapOpen(t_ill_key, false, true);
    }

    // The popup is filled after it has been opened.
    af_d.SetData(idx);
  }

  public void IllustSummons()
  {
    // Illustrations fire only when the owned count is exactly 1, 15 or 30; any other count does
    // nothing.
    int temp_curr = FamilyClass.json_sv_data_family.Length;

    switch(temp_curr)
    {
      case 1:
        GameManager.gm.IllustType("family_frist", true);
        break;
      case 15:
        GameManager.gm.IllustType("family_15", true);
        break;
      case 30:
        GameManager.gm.IllustType("family_30", true);
        break;
    }
  }

  //파라미터는 페밀리 idx이다.
  public void DetailChangeInfo(int get_f_idx)
  {
    //지금 가지고 있는 페밀이 맞는지 아닌지 알아보기
    bool is_owned = false;

    // get_f_idx is an f_idx, not an array position, so it is mapped to a position by linear search
    // before the detail popup is refilled.
    JSONArray json_have_Family = FamilyClass.json_sv_data_family;
    for (int i = 0; i < json_have_Family.Length; i++)
    {
      int temp_f_idx = int.Parse(json_have_Family[i].Obj["f_idx"].Str);

      if (temp_f_idx == get_f_idx)
      {
        //바꾸라는 신호 f_idx를 가진 배열 인덱스가 i
        af_d.SetData(i);
        is_owned = true;
        break;
      }
    }

    //없으면 f_idx가 없다는 팝업 출력하기
    if (is_owned == false)
    {
      // When not owned, notice 499 shows the entry's f_name from FamilyInfo.
      JSONObject t_indx_data = FamilyClass.FamilyInfo(get_f_idx);
      string t_fpl_name = t_indx_data["f_name"].Str;
      string[] t_karr = { t_fpl_name };
      GameManager.gm.NotiTextPopUp(499, t_karr, ButtonTag.PopUpCloseNoAction);
    }
  }

  public void SetFieldFamily(int idx, GameObject af_dtl_obj)
  {
    //체크해서 체인지 이펙트 조정
    bool[] temp_c = FamilyClass.BoolSetField(idx);
    bool temp_change = false;
    JSONObject temp_idx = FamilyClass.json_sv_data_family[idx].Obj;
    int temp_f_idx = int.Parse(temp_idx["f_idx"].Str);
    bool bDefault = false;

    // With [0] false a change happens only if [1] reports a free slot; otherwise notice 494 names
    // the entry and nothing else changes.
    if (temp_c[0] == false)
    {
      //0 착용 중인 일반 형제
      if (temp_c[1] == true)
      {
        //빈 공간 있음
        temp_change = true;
      }
      else
      {
        //빈 공간 없음
        temp_change = false;

        JSONObject t_indx_data = FamilyClass.FamilyInfo(temp_f_idx);
        string t_fpl_name = t_indx_data["f_name"].Str;
        string[] t_karr = { t_fpl_name };
        GameManager.gm.NotiTextPopUp(494, t_karr, ButtonTag.PopUpCloseNoAction);
      }
    }
    else
    {
      //1 착용 중이지 않은 일반 형제
      temp_change = true;
      // The [0] true branch always changes and first resets and reapplies this entry's data
      // through DflReset and FmyApplyData.
      bDefault = true;
    }

    if (bDefault == true)
    {
      aFamilyDatabase.DflReset(temp_f_idx);
      aFamilyDatabase.FmyApplyData(temp_f_idx);
    }

    if (temp_change == true)
    {
      // After a change, abilities are recomputed, the list row refreshed, field placement rebuilt
      // and the damage label redrawn.
      aFamilyDatabase.AbilitySetting();

      //이게 모두 true라면 장착으로 가니까 equalTap의 리프레시 인덱스를 찾아서 지우도록 만들어준다.
      if (raffle_result != null)
      {
        // While the raffle result popup exists and is active, the row refresh through
        // GameManager.equipInit_family is skipped; the later SortBeforeInit in RaffleResultView
        // rebinds the rows anyway.
        if (raffle_result.activeSelf == false)
        {
          GameManager.equipInit_family.RefreshInit(idx);
        }
      }
      else
      {
        GameManager.equipInit_family.RefreshInit(idx);
      }

      GameManager.aFmy_chrt_mng.FieldFamilySetting();
      AllDamageLabel();
      
      // When a detail popup object is passed in, it is refilled with the same position.
      if (af_dtl_obj != null)
      {
        af_dtl_obj.GetComponent<aFamilyDetail>().SetData(idx);
      }
    }
  }

  public void FamilyDeployedAll()
  {
    StartCoroutine(FamilyDeployedAllLevelUp());
  }

  IEnumerator FamilyDeployedAllLevelUp()
  {
    GameManager.gm.LoadingOpen();
    // Yields after opening the loading overlay, before the long loop runs.
    yield return new WaitForSeconds(0.01f);
    // Money is a snapshot reduced locally; the summed cost is charged once after the loop.
    BigInteger temp_allMoney = GameManager.GetAllMoney();
    BigInteger temp_allUpPrice = 0;
    int fCount = FamilyClass.json_sv_data_family.Length;

    // Round robin over up to 200 rounds: in round lvIdx an entry with f_level at or below lvIdx
    // can gain one level, so lower levels catch up first; levels 3 and 5 make rounds 0 to 2 skip
    // both, rounds 3 and 4 raise only the first, and from round 5 both rise.
    for (int lvIdx = 0; lvIdx < 200; lvIdx++)
    {
      for (int idx = fCount - 1; idx >= 0; idx--)
      {
        JSONObject tempObj = FamilyClass.json_sv_data_family[idx].Obj;
        int temp_f_Use = int.Parse(tempObj["f_use"].Str);
        // Only entries with nonzero f_use take part in this variant.
        if (temp_f_Use != 0)
        {
          int temp_f_idx = int.Parse(tempObj["f_idx"].Str);
          int temp_f_level = int.Parse(tempObj["f_level"].Str);

          // Entries at 200 are always skipped here, since lvIdx never exceeds 199.
          if (lvIdx < temp_f_level)
          {
            continue;
          }

          BigInteger upPri = FamilyClass.mUpPrice(temp_f_level);
          if (temp_allMoney >= upPri)
          {
            temp_allMoney -= upPri;
            temp_allUpPrice += upPri;
            FamilyClass.UpMoneyLevel(idx, temp_f_idx, "all");
            temp_f_level++;

            // Reaching 100 and reaching 200 each trigger an illustration keyed with the f_idx.
            if (temp_f_level == 100)
            {
              GameManager.sb.Remove(0, GameManager.sb.Length);
              //100레벨업
              GameManager.gm.IllustType(GameManager.sb.Append("100Level_family_").Append(temp_f_idx).ToString());
            }
            else if (temp_f_level == 200)
            {
              GameManager.sb.Remove(0, GameManager.sb.Length);
              GameManager.gm.IllustType(GameManager.sb.Append("maxLevel_family_").Append(temp_f_idx).ToString());
            }

            // Quest 13 is counted once for each level bought.
            GameDatabase.GetInstance().gInfoValue.SetQuestCountAdd(13);
          }
        }
      }
    }

    // The total cost of every purchased level is charged in a single call.
    GameManager.gm.CalculationMoneySave(temp_allUpPrice.ToString(), -1);
    yield return new WaitForSeconds(0.1f);

    //뭘착용했는지 계산해서 주자
    GameDatabase.GetInstance().gInfoValue.SettingFamilyDamage();
    GameManager.aFmy_chrt_mng.FieldFamilySetting();
    // Shifts the rating order before the redraw; RatingSortText, reached through SortBeforeInit,
    // sets it again whenever before_sort is one of the four known orders.
    switch (s_sort_rating_type)
    {
      case "high_rating": s_sort_rating_type = "low_rating"; break;
      case "low_rating": s_sort_rating_type = "rating"; break;
      case "ok_wear": s_sort_rating_type = "no_wear"; break;
      case "no_wear": s_sort_rating_type = "ok_wear"; break;
    }

    SortBeforeInit(false);
    FamilyAllLevelUpCheck();
    // Levels are saved and abilities recomputed after the list is redrawn and the buttons checked.
    FamilyClass.MoneyLevelCla_SaveAll();
    aFamilyDatabase.AbilitySetting();
    GameManager.gm.LoadingClose();
  }


  /// <summary>
  /// Same as FamilyDeployedAll but with every owned entry eligible.
  /// </summary>
  public void FamilyAll()
  {
    StartCoroutine(FamilyAllLevelUp());
  }

  IEnumerator FamilyAllLevelUp()
  {
    GameManager.gm.LoadingOpen();
    yield return new WaitForSeconds(0.01f);
    BigInteger temp_allMoney = GameManager.GetAllMoney();
    BigInteger temp_allUpPrice = 0;
    int fCount = FamilyClass.json_sv_data_family.Length;

    for (int lvIdx = 0; lvIdx < 200; lvIdx++)
    {
      // Same round-robin rules as FamilyDeployedAllLevelUp, without the f_use filter.
      for (int idx = fCount - 1; idx >= 0; idx--)
      {
        JSONObject tempObj = FamilyClass.json_sv_data_family[idx].Obj;
        int temp_f_idx = int.Parse(tempObj["f_idx"].Str);
        int temp_f_level = int.Parse(tempObj["f_level"].Str);

        if (lvIdx < temp_f_level)
        {
          continue;
        }

        BigInteger upPri = FamilyClass.mUpPrice(temp_f_level);
        if (temp_allMoney >= upPri)
        {
          temp_allMoney -= upPri;
          temp_allUpPrice += upPri;
          FamilyClass.UpMoneyLevel(idx, temp_f_idx, "all");
          temp_f_level++;

          if (temp_f_level == 100)
          {
            GameManager.sb.Remove(0, GameManager.sb.Length);
            //100레벨업
            GameManager.gm.IllustType(GameManager.sb.Append("100Level_family_").Append(temp_f_idx).ToString());
          }
          else if (temp_f_level == 200)
          {
            GameManager.sb.Remove(0, GameManager.sb.Length);
            GameManager.gm.IllustType(GameManager.sb.Append("maxLevel_family_").Append(temp_f_idx).ToString());
          }


          GameDatabase.GetInstance().gInfoValue.SetQuestCountAdd(13);
        }
      }
    }

    GameManager.gm.CalculationMoneySave(temp_allUpPrice.ToString(), -1);

    yield return new WaitForSeconds(0.1f);

    //뭘착용했는지 계산해서 주자
    GameDatabase.GetInstance().gInfoValue.SettingFamilyDamage();
    GameManager.aFmy_chrt_mng.FieldFamilySetting();

    switch (s_sort_rating_type)
    {
      case "high_rating": s_sort_rating_type = "low_rating"; break;
      case "low_rating": s_sort_rating_type = "rating"; break;
      case "ok_wear": s_sort_rating_type = "no_wear"; break;
      case "no_wear": s_sort_rating_type = "ok_wear"; break;
    }

    SortBeforeInit(false);
    FamilyAllLevelUpCheck();
    FamilyClass.MoneyLevelCla_SaveAll();
    aFamilyDatabase.AbilitySetting();
    GameManager.gm.LoadingClose();
  }

  //모두 업데이트 버튼 활성화 체크
  public void FamilyAllLevelUpCheck()
  {
    //업데이트 가능한 형제 선택 - Deployed_All버튼
    BigInteger temp_allUpPrice = new BigInteger();
    // Both buttons are judged on one snapshot of total money, checking only the price of each
    // entry's next level.
    BigInteger temp_allMoney = GameManager.GetAllMoney();
    int temp_count = 0;

    int fCount = FamilyClass.json_sv_data_family.Length;
    // The search stops at the first placed entry below 200 whose next level is affordable; none
    // found turns the Deployed_All button gray with tag None.
    for (int i = 0; i < fCount; i++)
    {
      int temp_f_use = int.Parse(FamilyClass.json_sv_data_family[i].Obj["f_use"].Str);
      if (temp_f_use != 0)
      {
        for (int j = 0; j < 200; j++)
        {
          int temp_f_level = int.Parse(FamilyClass.json_sv_data_family[i].Obj["f_level"].Str);

          if (temp_f_level < 200)
          {
            BigInteger upPri = FamilyClass.mUpPrice(temp_f_level);
            if (temp_allMoney >= upPri)
            {
              temp_allUpPrice += upPri;
              temp_count++;
              break;
            }
          }
          else if (temp_f_level == 200)
          {
            break;
          }
        }
      }

      if (temp_count >= 1)
      {
        break;
      }
    }

    // Enabling a button also refreshes every bound row through NowRefresh.
    if (temp_count >= 1)
    {
      Deployed_all_bm.bt = ButtonTag.FamilyDeployedAllUp;
      Deployed_all_bg.spriteName = "cost_ability2";
      Deployed_all_txt.color = Color.white;
      NowRefresh();
    }
    else
    {
      Deployed_all_bm.bt = ButtonTag.None;
      Deployed_all_bg.spriteName = "cost_ability_gray";
      Deployed_all_txt.color = Color.gray;
    }

    //업데이트 가능한 형제 선택 - All버튼
    temp_count = 0;

    for (int i = 0; i < fCount; i++)
    {
      for (int j = 0; j < 200; j++)
      {
        int temp_f_level = int.Parse(FamilyClass.json_sv_data_family[i].Obj["f_level"].Str);

        if (temp_f_level < 200)
        {
          BigInteger upPri = FamilyClass.mUpPrice(temp_f_level);
          if (temp_allMoney >= upPri)
          {
            temp_allUpPrice += upPri;
            temp_count++;
            break;
          }
        }
        else if (temp_f_level == 200)
        {
          break;
        }
      }

      if (temp_count >= 1)
      {
        break;
      }
    }

    if (temp_count >= 1)
    {
      allup_bm.bt = ButtonTag.FamilyAllUp;
      allup_bg.spriteName = "cost_ability1";
      allup_txt.color = Color.white;
      NowRefresh();
    }
    else
    {
      allup_bm.bt = ButtonTag.None;
      allup_bg.spriteName = "cost_ability_gray";
      allup_txt.color = Color.gray;
    }
  }


  //새로 뿌리기
  public void NowRefresh()
  {
    //갱신 체크는 체크하자 row_dic의 값이 있는지 확인하고 sendata
    for (int i = 0; i < 37; i++)
    {
      if (row_dic.ContainsKey(i) == true)
      {
        if (row_dic[i] != null)
        {
          row_dic[i].SetDataRefresh();
        }
      }
    }
  }

  /// <summary>
  /// Sets both sort button labels and their next orders from the order just applied: after
  /// high_rating the rating button shows string 501 and will apply low_rating, while the wear
  /// button resets to ok_wear with string 502.
  /// </summary>
  private void RatingSortText(string sort_type)
  {
    if (sort_type == "high_rating" || sort_type == "low_rating")
    {
      //레어도 버튼명 gsort_rate
      if (sort_type == "high_rating")
      {
        s_sort_rating_type = "low_rating";
        b_l_sort_rating.text = GameDatabase.EtcStringLoad("etc_string", 501);
      }
      else
      {
        s_sort_rating_type = "high_rating";
        b_l_sort_rating.text = GameDatabase.EtcStringLoad("etc_string", 500);
      }

      b_l_sort_wear.text = GameDatabase.EtcStringLoad("etc_string", 502);
      s_sort_wear_type = "ok_wear";
    }
    else if (sort_type == "ok_wear" || sort_type == "no_wear")
    {
      //착용여부 버튼명 gsort_wear
      if (sort_type == "ok_wear")
      {
        s_sort_wear_type = "no_wear";
        b_l_sort_wear.text = GameDatabase.EtcStringLoad("etc_string", 503);
      }
      else
      {
        s_sort_wear_type = "ok_wear";
        b_l_sort_wear.text = GameDatabase.EtcStringLoad("etc_string", 502);
      }

      b_l_sort_rating.text = GameDatabase.EtcStringLoad("etc_string", 500);
      s_sort_rating_type = "high_rating";
    }
  }
  #endregion

}
