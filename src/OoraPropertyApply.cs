/*
 * Runs a repeating poison aura. From its second enable on, it reads a damage percent for its aura
 * index, tints the current monster and starts a coroutine loop. Each cycle flashes poison tints on
 * the monsters. Unless actions are paused, it also plays a position tween, subtracts the aura
 * damage from the current monster's HP, updates the HP bar, may show a green damage label and
 * saves the HP. After ten counted hits the aura is switched off through making_InDt.OoraOffActive,
 * and this object is deactivated.
 */
using UnityEngine;
using System.Collections;
using ScottGarland;

public class OoraPropertyApply : MonoBehaviour {
	
	[SerializeField] Transform this_trn;
	public UISprite AuraSpr;
	
	[SerializeField] int AurasNum;
	public int onNum;	
    Auras0123Posion Auras0123 = new Auras0123Posion();
    int atnCnt;

    public int mAtnCnt {
        get{ return atnCnt;}
        set { atnCnt = value;}
    }

    Vector3 tpV3_oora_posion_To = new Vector3 (3f, 0f,0f);
    [SerializeField] TweenPosition tp_oora_posion;

    bool first;

    void OnEnable()
    {
	    this_trn.localPosition = Vector3.zero;

	    // The first enable only sets first, so the first activation of the object does not start
	    // the aura.
	    if ( first )
	    {
	        mAtnCnt = 0;
	      switch ( AurasNum )
	        {
	            case 0:
	            case 1:
	            case 2:
	            case 3:
	            case 4:
                    // Indexes 0 to 4 read the matching mk_atvPerc entry; any other AurasNum skips
                    // setup and starts no loop.
                    Auras0123.DmgPercent = System.Single.Parse(GameDatabase.GetInstance().gInfoValue.GetTxtFileData("mk_atvPerc")[AurasNum]);
                    StartCoroutine(AuraActionPoison());
                    if ( GameManager.gm.now_MonsterObjMng != null ) GameManager.gm.now_MonsterObjMng.SpriteColorAurasPosion();
		            break;
	    }
	    }
        first = true;


    }

    void PoisonEffect()
    {
        // Only monsters at moveposNum 0 get the poison tint, and only while the map is not moving;
        // all other monsters are reset to the default color.
        for (int i = 0; i < GameManager.gm.now_MonsterObjList.Count; i++)	
	    {
	        if ( GameManager.gm.now_MonsterObjList[i].moveposNum == 0 )
	        {
	            if ( !GameManager.gm.MapMove ) GameManager.gm.now_MonsterObjList[i].SpriteColorAurasPosion();
	            else GameManager.gm.now_MonsterObjList[i].SpriteColorAurasPosionDefalt();
	        }
	        else
	            GameManager.gm.now_MonsterObjList[i].SpriteColorAurasPosionDefalt();
	    }

        // The first aura effect object is shown only while the map is still.
        if (GameManager.gm.MapMove) NGUITools.SetActive(GameManager.gm.making_InDt.oora_OnEffect[0], false);
        else NGUITools.SetActive(GameManager.gm.making_InDt.oora_OnEffect[0], true);
    }

    void OoraPoisonAttackTweenPos()
    {
        tp_oora_posion.ResetToBeginning();
        tp_oora_posion.from = Vector3.zero;
        tp_oora_posion.to = tpV3_oora_posion_To;
        tp_oora_posion.enabled = true;
    }

    IEnumerator AuraActionPoison()
    {
        PoisonEffect();
        yield return new WaitForSeconds(0.3f);
        PoisonEffect();
        yield return new WaitForSeconds(0.3f);

        if (!GameManager.gm.ActionPauseCheck())
        { 
            OoraPoisonAttackTweenPos();
            yield return new WaitForSeconds(0.1f);
            
            BigInteger auroraDmg = AttackDps.DpsAuroraDamage();
            GameManager.gm.now_MonsterObjMng.enemy_hp = GameManager.gm.now_MonsterObjMng.enemy_hp - auroraDmg;
            GameManager.gm.SetMonsterHp(GameManager.gm.now_MonsterObjMng.enemy_hp, GameManager.gm.now_MonsterObjMng.defalt_hp);
        
            if (GameManager.gm.ETC_GAMEOBJECT[25].activeSelf)
            {
                GameManager.gm.damage_tween_label[GameManager.gm.dmg_tweenNum].depth = 102;
                GameManager.gm.damage_tween_label[GameManager.gm.dmg_tweenNum].color = Color.green;
                GameManager.gm.damage_tween_label[GameManager.gm.dmg_tweenNum].text = GameManager.ConvertMoneyToString(auroraDmg.ToString());
                GameManager.gm.attacoDamageAction[GameManager.gm.dmg_tweenNum].DamageTweenScale(0);
                // Damage labels are used in turn: with 8 labels, index 7 goes to 8 and wraps back
                // to 0.
                GameManager.gm.dmg_tweenNum++;
                if (GameManager.gm.dmg_tweenNum >= GameManager.gm.damage_tween_label.Length)
                    GameManager.gm.dmg_tweenNum = 0;
            }

            if (GameManager.gm.now_MonsterObjMng != null)
                GameDatabase.GetInstance().DictionarySetData("userData1", 3, GameManager.gm.now_MonsterObjMng.enemy_hp.ToString());
            
            // Hits during map movement still deal damage but do not count toward the ten.
            if (!GameManager.gm.MapMove)
                mAtnCnt++;
        }

        PoisonEffect();
        yield return new WaitForSeconds(0.3f);

        if (mAtnCnt >= 10)
        {
            if (GameManager.gm.now_MonsterObjMng != null) 	GameManager.gm.now_MonsterObjMng.SpriteColorAurasPosionDefalt();
            GameManager.gm.making_InDt.OoraOffActive(onNum);
            NGUITools.SetActive(this.gameObject, false);
            mAtnCnt = 0;
            yield break;
        }
        // Each cycle starts a new coroutine instead of looping, and lasts at least 0.9 s, or 1.0 s
        // when damage is dealt.
        StartCoroutine(AuraActionPoison());
    }
}
