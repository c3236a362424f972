/*
 * Fills one scroll-list row from an object array. Element 1 is an int table index and element 2 is
 * a string selecting the row kind. For "mat", the icon and name come from text tables and an info
 * line from the drop data, with a boss drop level inserted when one exists. For "design", the icon
 * is "design_<index>" and the name and info come from text tables.
 */
using UnityEngine;

public class Pref_MaterialInfo : cUIScrollListBase
{
	[SerializeField] private UISprite	spr_icon	= null;
	[SerializeField] private UILabel	lab_name	= null;
	[SerializeField] private UILabel	lab_info	= null;

	public void SetData(object[] objData)
	{
		int type = (int)objData [0];
		int index = (int)objData [1];
		// objData must hold ints at 0 and 1 and a string at 2, or these casts throw.
		string text = (string)objData [2];

		if (text == "mat")
		{
			// 재료
			spr_icon.spriteName = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("mkSpr_list")[index];
			spr_icon.MakePixelPerfect ();
			lab_name.text = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("mk_mt")[index];
			// The lookups use index + 1, while the text tables are read with the 0-based index.
			object[] objInfo = ItemDrop.getInstance().ItemTypeBoss (index + 1);

			if (objInfo == null)
			{
				// Real newlines are replaced with spaces so the info fits on one line.
				lab_info.text = GameManager.gm.making_InDt.MakingItemDropType (index + 1, "item").Replace ("\n", " ");
			} else
			{
				string str = GameManager.gm.making_InDt.MakingItemDropType (index + 1, "item").Replace ("\n", " ");

				// Element 1 of the boss info feeds BossKillItemDropLevel; its result fills the
				// placeholder in str through StringChangeInput.
				string[] st = { ItemDrop.getInstance().BossKillItemDropLevel ((int)objInfo [1], (index + 1)).ToString() };
				lab_info.text = GameDatabase.GetInstance().StringChangeInput (str, st);
			}

		}
		else if (text == "design")
		{
			// 도면
			GameManager.StringBuilderRemove();
			string str_sprName = GameManager.sb.Append("design_").Append(index).ToString();

			spr_icon.spriteName = str_sprName;
			spr_icon.MakePixelPerfect ();
			lab_name.text = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("mk_na")[index];
			// Here the replaced text is the two-character sequence backslash-n, not a real
			// newline.
			lab_info.text = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("mk_design_drop")[index].Replace("\\n", " ");
		}
	}

}
