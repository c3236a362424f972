/*
 * Estimates damage-per-second figures from live player state and formats them into localized
 * etc_string templates for display. AttackDamage gives a per-hit value. CriticalAttackDamage
 * builds on it, and both feed the auto-attack, finger and aurora figures. Pet and family figures
 * come from their own data. Each public DpsN method loads one template and fills its placeholders
 * with numbers shortened by StringDamageCut. Nothing is cached, so every call reads GameDatabase,
 * GameManager, costume and family state again and reflects the moment of the call.
 */
using Boomlagoon.JSON;
using ScottGarland;
using System.Collections.Generic;

public static class AttackDps
{
	/// <summary>
	/// Returns 1 in DayDungeon and 0 otherwise. The value picks which sword damage range
	/// GetSwordMinDmg and GetSwordMaxDmg read.
	/// </summary>
	private static int SwordType()
	{
		int result = 0;
		if (GameManager.gm.gType == GameType.DayDungeon)
		{
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Converts aDmg with ConvertMoneyToString, clears the shared GameManager.sb and copies
	/// characters into it. Digits are counted, and once the sixth digit is copied "..." is appended
	/// and the rest is dropped. Other characters pass through without being counted, so "1234567"
	/// becomes "123456..." and "12.5A" stays whole. An empty conversion returns an empty string.
	/// </summary>
	private static string StringDamageCut(string aDmg)
	{
		char[] array = GameManager.ConvertMoneyToString(aDmg).ToCharArray();
		GameManager.StringBuilderRemove();
		string text = string.Empty;
		int num = 0;
		for (int i = 0; i < array.Length; i++)
		{
			bool flag = false;
			// Each character is compared as a string against the digits 0 to 9, and at most one of
			// them can match.
			for (int j = 0; j < 10; j++)
			{
				if (array[i].ToString() == j.ToString())
				{
					text = GameManager.sb.Append(j).ToString();
					num++;
					flag = true;
				}
			}
			if (!flag)
			{
				text = GameManager.sb.Append(array[i].ToString()).ToString();
			}
			else if (flag && num >= 6)
			{
				text = GameManager.sb.Append("...").ToString();
				break;
			}
		}
		return text;
	}

	public static string Dps0_AllAttackDamage()
	{
		// The total is normal plus critical finger and auto-attack DPS, plus aurora, pet and
		// family DPS. It is shortened once and fills template 561.
		BigInteger bigInteger = AttackDps.NormalDpsAttackAll() + AttackDps.CriticalDpsAttackAll();
		bigInteger += AttackDps.DpsAuroraDamage();
		bigInteger += AttackDps.DpsPetDamage();
		bigInteger += AttackDps.DpsFamilyDamage();
		string[] contents = new string[]
		{
			AttackDps.StringDamageCut(bigInteger.ToString())
		};
		string stringTable = GameDatabase.EtcStringLoad("etc_string", 561);
		return GameDatabase.GetInstance().StringChangeInput(stringTable, contents);
	}

	public static string Dps1_AllAttackDamage()
	{
		// Shortens the normal part, the critical part and their sum separately into the three
		// placeholders of template 562.
		BigInteger bigInteger = AttackDps.NormalDpsAttackAll() + AttackDps.CriticalDpsAttackAll();
		string[] contents = new string[]
		{
			AttackDps.StringDamageCut(AttackDps.NormalDpsAttackAll().ToString()),
			AttackDps.StringDamageCut(AttackDps.CriticalDpsAttackAll().ToString()),
			AttackDps.StringDamageCut(bigInteger.ToString())
		};
		string stringTable = GameDatabase.EtcStringLoad("etc_string", 562);
		return GameDatabase.GetInstance().StringChangeInput(stringTable, contents);
	}

	private static BigInteger NormalDpsAttackAll()
	{
		// Starts from auto-attack DPS. Each active finger source (MindFinger, MagicFinger,
		// ia_expend3 bought) adds the same finger term, so two active sources add it twice.
		BigInteger bigInteger = AttackDps.DPS3_Damage();
		BigInteger bigInteger2 = GameManager.gm.BigIntBigDamage(AttackDps.AttackDamage(), GameManager.gm.IntFloat(8.333334f));
		if (GameDatabase.GetInstance().gInfoValue.MindFinger)
		{
			bigInteger += bigInteger2;
		}
		if (GameDatabase.GetInstance().gInfoValue.MagicFinger)
		{
			bigInteger += bigInteger2;
		}
		if (GameManager.gm.ia_expend3 == IAState.Buy)
		{
			bigInteger += bigInteger2;
		}
		return bigInteger;
	}

	public static string Dps2_AllAttackDamage()
	{
		string[] contents = new string[]
		{
			AttackDps.StringDamageCut(AttackDps.NormalDpsAttackAll().ToString())
		};
		string stringTable = GameDatabase.EtcStringLoad("etc_string", 563);
		return GameDatabase.GetInstance().StringChangeInput(stringTable, contents);
	}

	private static BigInteger DPS3_Damage()
	{
		float attackSpd = GameDatabase.GetInstance().gInfoValue.mAutoAttackSpd;
		// The rate factor is 1 / mAutoAttackSpd, so 0.5 gives 2. A zero speed gives an infinite
		// float.
		return GameManager.gm.BigIntBigDamage(AttackDps.AttackDamage(), GameManager.gm.IntFloat(1f / attackSpd));
	}

	public static string Dps3_AllAttackDamage()
	{
		string stringTable = GameDatabase.EtcStringLoad("etc_string", 564);
		string[] contents = new string[]
		{
			AttackDps.StringDamageCut(AttackDps.DPS3_Damage().ToString())
		};
		return GameDatabase.GetInstance().StringChangeInput(stringTable, contents);
	}

	public static BigInteger AttackDamage()
	{
		// Both bounds include mDamagePoint, and each sum is cast to long.
		long minDmg = (long)(GameDatabase.GetInstance().gInfoValue.GetSwordMinDmg(AttackDps.SwordType()) + GameDatabase.GetInstance().gInfoValue.mDamagePoint);
		long maxDmg = (long)(GameDatabase.GetInstance().gInfoValue.GetSwordMaxDmg(AttackDps.SwordType()) + GameDatabase.GetInstance().gInfoValue.mDamagePoint);
		float storyBonus = 0f;
		float dayBossBonus = 0f;
		float dayBonus = 0f;
		// In Story and DayDungeon, enemy_num 20 takes its bonus from costume 11 or 17, family
		// ability 33 or 34 and set 7 or 8. Other enemy numbers use the regular sources. Other game
		// types get no bonus.
		if (GameManager.gm.gType == GameType.Story)
		{
			if (GameManager.gm.now_MonsterObjMng.enemy_num == 20)
			{
				storyBonus = CostumeData.GetChoCostumeAbility(11) + aFamilyDatabase.ability_idx_33 + aFamilySetDatabase.LoadSetAbility(7);
			}
			else if (GameManager.gm.now_MonsterObjMng.enemy_num != 20)
			{
				storyBonus = CostumeData.GetChoCostumeAbility(3) + aFamilyDatabase.ability_idx_31 + aFamilySetDatabase.LoadSetAbility(5);
			}
		}
		else if (GameManager.gm.gType == GameType.DayDungeon)
		{
			if (GameManager.gm.now_MonsterObjMng.enemy_num == 20)
			{
				dayBossBonus = CostumeData.GetChoCostumeAbility(17) + aFamilyDatabase.ability_idx_34 + aFamilySetDatabase.LoadSetAbility(8);
			}
			else
			{
				dayBonus = CostumeData.GetChoCostumeAbility(24) + aFamilyDatabase.ability_idx_32 + aFamilySetDatabase.LoadSetAbility(6);
			}
		}
		long baseMax = maxDmg;
		// Only the maximum is raised, as a fraction of itself. With min 100, max 200 and a bonus
		// of 0.5, max becomes 300 and the average becomes 200.
		if (GameManager.gm.gType == GameType.Story)
		{
			if (storyBonus > 0f)
			{
				maxDmg = baseMax + (long)((float)baseMax * storyBonus);
			}
		}
		else if (GameManager.gm.gType == GameType.DayDungeon)
		{
			if (dayBossBonus > 0f)
			{
				maxDmg = baseMax + (long)((float)baseMax * dayBossBonus);
			}
			else if (dayBonus > 0f)
			{
				maxDmg = baseMax + (long)((float)baseMax * dayBonus);
			}
		}
		// Long division truncates, so bounds of 101 and 200 give 150.
		long average = (minDmg + maxDmg) / 2L;
		BigInteger result = new BigInteger(average.ToString());
		// When either item flag is set, the average goes through FamilyDamageSkillForBigInteger
		// with factor 1f instead of being returned as is.
		if (GameManager.sDM.ItemAttackPowerUpX2 || GameManager.sDM.ItemAttackPowerUpX5)
		{
			result = GameManager.gm.FamilyDamageSkillForBigInteger(new BigInteger(average.ToString()), 1f);
		}
		return result;
	}

	public static BigInteger CriticalAttackDamage()
	{
		// Takes double the hit damage, then applies mCriticalDmg, then Jewelry4_Ability, each
		// through BigIntBigDamage in that order.
		BigInteger bigInteger = AttackDps.AttackDamage() * 2;
		BigInteger bigInteger2 = GameManager.gm.BigIntBigDamage(bigInteger, GameManager.gm.IntFloat(GameDatabase.GetInstance().gInfoValue.mCriticalDmg));
		return GameManager.gm.BigIntBigDamage(bigInteger2, GameManager.gm.IntFloat(GameDatabase.GetInstance().gInfoValue.Jewelry4_Ability()));
	}

	private static string FingerDpsDamage()
	{
		// Uses the same 8.333334f factor as NormalDpsAttackAll, so the shown finger value matches
		// the term added to the total.
		BigInteger bigInteger = GameManager.gm.BigIntBigDamage(AttackDps.AttackDamage(), GameManager.gm.IntFloat(8.333334f));
		return AttackDps.StringDamageCut(bigInteger.ToString());
	}

	private static BigInteger FingerDpsBigInt()
	{
		float mCritical = GameDatabase.GetInstance().gInfoValue.mCritical;
		// Weights critical damage by the chance mCritical / 100 (25 gives 0.25) before the finger
		// factor. FingerCriticalDpsDamage repeats this computation for display.
		BigInteger bigInteger = GameManager.gm.BigIntBigDamage(AttackDps.CriticalAttackDamage(), GameManager.gm.IntFloat(mCritical / 100f));
		return GameManager.gm.BigIntBigDamage(bigInteger, GameManager.gm.IntFloat(8.333334f));
	}

	private static string FingerCriticalDpsDamage()
	{
		float mCritical = GameDatabase.GetInstance().gInfoValue.mCritical;
		BigInteger bigInteger = GameManager.gm.BigIntBigDamage(AttackDps.CriticalAttackDamage(), GameManager.gm.IntFloat(mCritical / 100f));
		bigInteger = GameManager.gm.BigIntBigDamage(bigInteger, GameManager.gm.IntFloat(8.333334f));
		return AttackDps.StringDamageCut(bigInteger.ToString());
	}

	public static string Dps4_AllAttackDamage()
	{
		// Dps4, Dps5 and Dps6 show "- " when their finger source is inactive, and the finger
		// damage otherwise.
		string[] array = new string[1];
		string stringTable = GameDatabase.EtcStringLoad("etc_string", 565);
		if (GameDatabase.GetInstance().gInfoValue.MindFinger)
		{
			array[0] = AttackDps.FingerDpsDamage();
		}
		else
		{
			array[0] = "- ";
		}
		return GameDatabase.GetInstance().StringChangeInput(stringTable, array);
	}

	public static string Dps5_AllAttackDamage()
	{
		string[] array = new string[1];
		string stringTable = GameDatabase.EtcStringLoad("etc_string", 566);
		if (GameDatabase.GetInstance().gInfoValue.MagicFinger)
		{
			array[0] = AttackDps.FingerDpsDamage();
		}
		else
		{
			array[0] = "- ";
		}
		return GameDatabase.GetInstance().StringChangeInput(stringTable, array);
	}

	public static string Dps6_AllAttackDamage()
	{
		string[] array = new string[1];
		string stringTable = GameDatabase.EtcStringLoad("etc_string", 567);
		if (GameManager.gm.ia_expend3 == IAState.Buy)
		{
			array[0] = AttackDps.FingerDpsDamage();
		}
		else
		{
			array[0] = "- ";
		}
		return GameDatabase.GetInstance().StringChangeInput(stringTable, array);
	}

	public static BigInteger DpsAuroraDamage()
	{
		// Reads MaxOoraSelect slot values from EncryptedPlayerPrefs keys OoraSlot0, OoraSlot1 and
		// so on. Only slot 0 is used below.
		int[] array = new int[GameDatabase.GetInstance().gInfoValue.MaxOoraSelect];
		for (int i = 0; i < GameDatabase.GetInstance().gInfoValue.MaxOoraSelect; i++)
		{
			GameManager.StringBuilderRemove();
			string str = GameManager.sb.Append("OoraSlot").Append(i).ToString();
			array[i] = EncryptedPlayerPrefs.GetInt(str);
		}
		// A slot 0 value of 0 or less returns 0. A value n picks entry n - 1 of mk_atvPerc as the
		// base percent, so 3 picks the third entry.
		if (array[0] > 0)
		{
			float num = float.Parse(GameDatabase.GetInstance().gInfoValue.GetTxtFileData("mk_atvPerc")[array[0] - 1]);
			num += CostumeData.GetChoCostumeAbility(5) + aFamilyDatabase.ability_idx_2 + aFamilyDatabase.ability_idx_12 + aFamilyDatabase.ability_idx_22;
			// With the speed item, skill level userData4[12] below 100 adds 2 and 100 or more adds
			// 5. Both cases also add mSkillPercent[4] and rebrithValue[11].
			if (GameManager.sDM.ItemAttackSpdUp)
			{
				int speedSkillLv = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData4", 12));
				if (speedSkillLv < 100)
				{
					num += 2f + GameDatabase.GetInstance().gInfoValue.mSkillPercent[4] + GameDatabase.GetInstance().rDataReturn.rebrithValue[11];
				}
				else if (speedSkillLv >= 100)
				{
					num += 5f + GameDatabase.GetInstance().gInfoValue.mSkillPercent[4] + GameDatabase.GetInstance().rDataReturn.rebrithValue[11];
				}
			}
			// The summed percent is applied to critical hit damage, not to base hit damage.
			return GameManager.gm.BigIntBigDamage(AttackDps.CriticalAttackDamage(), GameManager.gm.IntFloat(num));
		}
		return 0;
	}

	public static string Dps7_AllAttackDamage()
	{
		string[] array = new string[1];
		string stringTable = GameDatabase.EtcStringLoad("etc_string", 568);
		BigInteger bigInteger = AttackDps.DpsAuroraDamage();
		if (bigInteger > 0)
		{
			array[0] = AttackDps.StringDamageCut(bigInteger.ToString());
		}
		else
		{
			array[0] = "- ";
		}
		return GameDatabase.GetInstance().StringChangeInput(stringTable, array);
	}

	private static BigInteger DpsPetDamage()
	{
		long mPetDefaltDmg = GameDatabase.GetInstance().pDataReturn.mPetDefaltDmg;
		long mPetBossDmg = GameDatabase.GetInstance().pDataReturn.mPetBossDmg;
		float speed = GameDatabase.GetInstance().pDataReturn.pocketAttackSpd + GameDatabase.GetInstance().rDataReturn.rebrithValue[0];
		float mPetBossCnt = GameDatabase.GetInstance().pDataReturn.mPetBossCnt;
		// Mixes regular and boss pet damage by mPetBossCnt percent. With regular 1000, boss 3000,
		// count 20 and speed 1.5, the result is (800 + 600) * 1.5 = 2100, truncated to long.
		float defaultShare = 100f - mPetBossCnt;
		if (GameDatabase.GetInstance().pDataReturn.mPetBossCnt == 0)
		{
			defaultShare = 100f;
		}
		long aData = (long)(((float)mPetDefaltDmg * (defaultShare / 100f) + (float)mPetBossDmg * (mPetBossCnt / 100f)) * speed);
		return new BigInteger(aData.ToString());
	}

	public static string Dps8_AllAttackDamage()
	{
		string[] array = new string[1];
		string stringTable = GameDatabase.EtcStringLoad("etc_string", 569);
		array[0] = AttackDps.StringDamageCut(AttackDps.DpsPetDamage().ToString());
		return GameDatabase.GetInstance().StringChangeInput(stringTable, array);
	}

	private static BigInteger CriticalDpsAttackAll()
	{
		// Has the same shape as NormalDpsAttackAll, using critical auto-attack DPS and the
		// chance-weighted finger term.
		BigInteger bigInteger = AttackDps.DPS10_Damage();
		BigInteger bigInteger2 = AttackDps.FingerDpsBigInt();
		if (GameDatabase.GetInstance().gInfoValue.MindFinger)
		{
			bigInteger += bigInteger2;
		}
		if (GameDatabase.GetInstance().gInfoValue.MagicFinger)
		{
			bigInteger += bigInteger2;
		}
		if (GameManager.gm.ia_expend3 == IAState.Buy)
		{
			bigInteger += bigInteger2;
		}
		return bigInteger;
	}

	public static string Dps9_AllAttackDamage()
	{
		string[] contents = new string[]
		{
			AttackDps.StringDamageCut(AttackDps.CriticalDpsAttackAll().ToString())
		};
		string stringTable = GameDatabase.EtcStringLoad("etc_string", 570);
		return GameDatabase.GetInstance().StringChangeInput(stringTable, contents);
	}

	public static BigInteger DPS10_Damage()
	{
		// Critical hit damage times 1 / mAutoAttackSpd. Dps10_AllAttackDamage computes the same
		// value inline.
		float attackSpd = GameDatabase.GetInstance().gInfoValue.mAutoAttackSpd;
		return GameManager.gm.BigIntBigDamage(AttackDps.CriticalAttackDamage(), GameManager.gm.IntFloat(1f / attackSpd));
	}

	public static string Dps10_AllAttackDamage()
	{
		string stringTable = GameDatabase.EtcStringLoad("etc_string", 564);
		float attackSpd = GameDatabase.GetInstance().gInfoValue.mAutoAttackSpd;
		BigInteger bigInteger = GameManager.gm.BigIntBigDamage(AttackDps.CriticalAttackDamage(), GameManager.gm.IntFloat(1f / attackSpd));
		string[] contents = new string[]
		{
			AttackDps.StringDamageCut(bigInteger.ToString())
		};
		return GameDatabase.GetInstance().StringChangeInput(stringTable, contents);
	}

	public static string Dps11_AllAttackDamage()
	{
		// Dps11, Dps12 and Dps13 use the same templates and conditions as Dps4, Dps5 and Dps6 but
		// show the chance-weighted critical finger figure.
		string[] array = new string[1];
		string stringTable = GameDatabase.EtcStringLoad("etc_string", 565);
		if (GameDatabase.GetInstance().gInfoValue.MindFinger)
		{
			array[0] = AttackDps.FingerCriticalDpsDamage();
		}
		else
		{
			array[0] = "- ";
		}
		return GameDatabase.GetInstance().StringChangeInput(stringTable, array);
	}

	public static string Dps12_AllAttackDamage()
	{
		string[] array = new string[1];
		string stringTable = GameDatabase.EtcStringLoad("etc_string", 566);
		if (GameDatabase.GetInstance().gInfoValue.MagicFinger)
		{
			array[0] = AttackDps.FingerCriticalDpsDamage();
		}
		else
		{
			array[0] = "- ";
		}
		return GameDatabase.GetInstance().StringChangeInput(stringTable, array);
	}

	public static string Dps13_AllAttackDamage()
	{
		string[] array = new string[1];
		string stringTable = GameDatabase.EtcStringLoad("etc_string", 567);
		if (GameManager.gm.ia_expend3 == IAState.Buy)
		{
			array[0] = AttackDps.FingerCriticalDpsDamage();
		}
		else
		{
			array[0] = "- ";
		}
		return GameDatabase.GetInstance().StringChangeInput(stringTable, array);
	}

	private static BigInteger DpsFamilyDamage()
	{
		// The first pass collects a damage value and a rate for each family whose f_use is
		// nonzero. The second pass combines each pair and sums them. No families in use gives 0.
		List<object[]> list = new List<object[]>();
		int count = FamilyClass.json_sv_data_family.Length;
		for (int i = 0; i < count; i++)
		{
			JSONObject jsonobject = FamilyClass.json_sv_data_family[i].Obj;
			int selUseFamily = int.Parse(jsonobject["f_use"].Str);
			int level = int.Parse(jsonobject["f_level"].Str);
			int fIdx = int.Parse(jsonobject["f_idx"].Str);
			if (selUseFamily != 0)
			{
				JSONObject info = FamilyClass.FamilyInfo(fIdx);
				int rating = int.Parse(info["f_rating"].Str);
				object[] array = new object[2];
				// Damage is looked up by f_idx and goes through the family skill multiplier
				// xSkl_family_x. The rate is 1 / FmyAttackSpeed of the family's rating and level.
				long damage = GameDatabase.GetInstance().gInfoValue.mFamilyDmg[fIdx];
				BigInteger bigInt = GameManager.gm.FamilyDamageSkillForBigInteger(new BigInteger(damage.ToString()), GameDatabase.GetInstance().gInfoValue.xSkl_family_x);
				array[0] = bigInt;
				array[1] = 1f / FamilyClass.FmyAttackSpeed(rating, level);
				list.Add(array);
			}
		}
		BigInteger result = 0;
		for (int j = 0; j < list.Count; j++)
		{
			object[] entry = list[j];
			BigInteger bigInteger = (BigInteger)entry[0];
			// entry[1] holds a boxed float, so it must be unboxed with a float cast.
			result += GameManager.gm.BigIntBigDamage(bigInteger, GameManager.gm.IntFloat((float)entry[1]));
		}
		return result;
	}

	public static string Dps14_AllAttackDamage()
	{
		string[] array = new string[1];
		string stringTable = GameDatabase.EtcStringLoad("etc_string", 571);
		BigInteger bigInteger = AttackDps.DpsFamilyDamage();
		// A zero total, as with no family in use, shows "- ".
		if (bigInteger > 0)
		{
			array[0] = AttackDps.StringDamageCut(bigInteger.ToString());
		}
		else
		{
			array[0] = "- ";
		}
		return GameDatabase.GetInstance().StringChangeInput(stringTable, array);
	}
}
