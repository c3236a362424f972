/*
 * Loads special aurora rows from a language-specific CSV text resource into a static dictionary
 * keyed by idx, where each key holds one row per level. It also fills a shared table of per-level
 * percents from the row that ends the table. CsvLoadAurora must run before GetRowLevelAurora,
 * GetAuroraSpecialCount or txt_ability_inStr can see any data, and it clears earlier rows so it
 * can be rerun. Lookups find the idx first, then scan that idx's rows in order for the level. The
 * component survives scene loads.
 */
using System;
using System.Collections.Generic;
using ScottGarland;
using UnityEngine;

public class CsvRowAurora : MonoBehaviour
{
	public const int mat_count = 5;

	public const int spAur_max_lv = 10;

	/// <summary>
	/// Rows are grouped by idx in file order, with one entry for each level line read for that idx.
	/// </summary>
	private static Dictionary<int, List<CsvRowAurora.Csv_Aurora>> csvRow_Aurora = new Dictionary<int, List<CsvRowAurora.Csv_Aurora>>();

	/// <summary>
	/// CsvLoadAurora fills this table and txt_ability_inStr indexes it by level - 1, so levels
	/// outside 1 to 10 throw there.
	/// </summary>
	public static float[] action_lv_prc = new float[spAur_max_lv];

	private void Start()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
	}

	public void LoadCsv()
	{
	}

	public static int GetAuroraSpecialCount()
	{
		return CsvRowAurora.csvRow_Aurora.Count;
	}

	public static int GetSpecialIdx(int oldIdx)
	{
		return oldIdx - 4;
	}

	/// <summary>
	/// def_gold is a digit string such as upgrade_gold after its commas were stripped at load. The
	/// result is that value times 10^13, so "5" gives 50000000000000.
	/// </summary>
	public static BigInteger GetUpgradeGold(string def_gold)
	{
		BigInteger gold = new BigInteger(def_gold);
		return gold * (BigInteger)10000000000000L;
	}

	/// <summary>
	/// Returns a default row (level 0, null strings) when the idx is unknown or none of its rows
	/// has aLevel. A level of 0 therefore marks a miss unless the file itself holds a level-0 row.
	/// </summary>
	public static CsvRowAurora.Csv_Aurora GetRowLevelAurora(int aIdx, int aLevel = 1)
	{
		List<CsvRowAurora.Csv_Aurora> rows;
		if (!CsvRowAurora.csvRow_Aurora.TryGetValue(aIdx, out rows))
		{
			return default(CsvRowAurora.Csv_Aurora);
		}
		foreach (CsvRowAurora.Csv_Aurora row in rows)
		{
			if (row.level == aLevel)
			{
				return row;
			}
		}
		return default(CsvRowAurora.Csv_Aurora);
	}

	public static void CsvLoadAurora()
	{
		CsvRowAurora.csvRow_Aurora.Clear();
		string language = CsvData.GetInstance().GetLanguage();
		string path;
		// Any language other than KR or CN falls back to the en file.
		if (language == "KR")
		{
			path = "TextFile/aurora_sp_kr";
		}
		else if (language == "CN")
		{
			path = "TextFile/aurora_sp_cn";
		}
		else
		{
			path = "TextFile/aurora_sp_en";
		}
		TextAsset textAsset = Resources.Load(path) as TextAsset;
		// If the resource is missing, the as-cast yields null and reading .text throws.
		string[][] table = CsvParser2.Parse(textAsset.text);
		// Row 0 is the header. The first row whose first cell is empty ends the table, and rows
		// after it are skipped. That row holds action_lv_prc, the percent the texts show for levels
		// 1 to 10 (shipped as 10 a level, 10 to 100).
		for (int i = 1; i < table.Length; i++)
		{
			string[] cells = table[i];
			if (cells[0] == string.Empty)
			{
				for (int j = 0; j < CsvRowAurora.spAur_max_lv; j++)
				{
					CsvRowAurora.action_lv_prc[j] = float.Parse(cells[j + 1]);
				}
				break;
			}
			CsvRowAurora.Csv_Aurora row = default(CsvRowAurora.Csv_Aurora);
			row.idx = int.Parse(cells[0]);
			row.level = int.Parse(cells[1]);
			row.txt_name = cells[2];
			row.txt_ability = cells[3];
			row.upgrade_prc = int.Parse(cells[4]);
			row.active_loop_time = float.Parse(cells[5]);
			row.action_time = float.Parse(cells[6]);
			row.action_next_time = float.Parse(cells[7]);
			// Cell 9 is never read, so the material cells start at index 10.
			row.action_value = float.Parse(cells[8]);
			CsvRowAurora.ParseMaterial(cells[10], out row.txt_mat1_name, out row.mat1_idx, out row.mat1_count);
			CsvRowAurora.ParseMaterial(cells[11], out row.txt_mat2_name, out row.mat2_idx, out row.mat2_count);
			CsvRowAurora.ParseMaterial(cells[12], out row.txt_mat3_name, out row.mat3_idx, out row.mat3_count);
			CsvRowAurora.ParseMaterial(cells[13], out row.txt_mat4_name, out row.mat4_idx, out row.mat4_count);
			CsvRowAurora.ParseMaterial(cells[14], out row.txt_mat5_name, out row.mat5_idx, out row.mat5_count);
			// Thousands separators are removed so that GetUpgradeGold can parse the value later.
			row.upgrade_gold = cells[15].Replace(",", string.Empty);
			row.ston_type = cells[16];
			row.upgrade_ston = int.Parse(cells[17]);
			// The first row of a new idx creates its list and later levels append to it, so list
			// order follows file order.
			if (!CsvRowAurora.csvRow_Aurora.ContainsKey(row.idx))
			{
				CsvRowAurora.csvRow_Aurora.Add(row.idx, new List<CsvRowAurora.Csv_Aurora>());
			}
			CsvRowAurora.csvRow_Aurora[row.idx].Add(row);
		}
	}

	/// <summary>
	/// A literal "null" cell gives name "null" and -1 for both idx and count. Any other cell must
	/// be "name,idx,count", so "Ore,3,20" gives Ore, 3 and 20. Fewer than three parts throws
	/// IndexOutOfRangeException, and non-numeric parts throw FormatException.
	/// </summary>
	private static void ParseMaterial(string cell, out string name, out int idx, out int count)
	{
		if (cell != "null")
		{
			string[] parts = cell.Split(new char[] { ',' });
			name = parts[0];
			idx = int.Parse(parts[1]);
			count = int.Parse(parts[2]);
		}
		else
		{
			name = "null";
			idx = -1;
			count = -1;
		}
	}

	public struct Csv_Aurora
	{
		/// <summary>
		/// Substitutes this level's percent, truncated to int, into txt_ability. For example, level
		/// 3 with action_lv_prc[2] = 30.0 passes "30". A default row has level 0, reads index -1
		/// and throws.
		/// </summary>
		public string txt_ability_inStr
		{
			get
			{
				return GameDatabase.GetInstance().StringChangeInput(this.txt_ability, new string[]
				{
					((int)CsvRowAurora.action_lv_prc[this.level - 1]).ToString()
				});
			}
		}

		public int idx;

		public int level;

		public int upgrade_prc;

		public string txt_name;

		public string txt_ability;

		public float active_loop_time;

		public float action_time;

		public float action_next_time;

		public float action_value;

		public string upgrade_gold;

		public string ston_type;

		public int upgrade_ston;

		public string txt_mat1_name;

		public int mat1_idx;

		public int mat1_count;

		public string txt_mat2_name;

		public int mat2_idx;

		public int mat2_count;

		public string txt_mat3_name;

		public int mat3_idx;

		public int mat3_count;

		public string txt_mat4_name;

		public int mat4_idx;

		public int mat4_count;

		public string txt_mat5_name;

		public int mat5_idx;

		public int mat5_count;
	}
}
