using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// The player's worn parts (hat, armor, gloves, shoes: userData4 0–3), one sprite each, dressed by
// the part's level as the ranking dresses a ranked player (RankPlayerEquipment).
public class PlayerEquipment : MonoBehaviour
{
    public UISprite[] parts;
    static readonly string[] names = { "hat", "armor", "gloves", "shoes" };
    static readonly string[] sprites = { "cost_head_", "cost_armor_", "cost_gloves_hl_", "cost_shoes_f_" };

    public void SetEquipmentWear(string eqName)
    {
        int i = System.Array.IndexOf(names, eqName);
        int lv = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData4", i));
        GameManager.StringBuilderRemove();
        parts[i].spriteName = GameManager.sb.Append(sprites[i]).Append((int)(lv * 0.1f - 0.1f) + (i == 0 ? 13 : i == 1 ? 0 : 1)).ToString();
    }
}
