using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// The equipment tab: the four parts (userData4 0–3) with their level-up buttons, the pet size
// (userData0[7]) and damage plus (userData0[8]) rows, and the bottom buttons of the five tabs.
public class EquipTapEquipInit : MonoBehaviour
{
    public UISprite[] bottomBtn;
    public UILabel[] lab_level;         // parts 0–3, pet size, damage plus
    public UILabel[] lab_price;
    public EquipmentInfoButton[] bt_up; // parts 0–3
    static readonly string[] parts = { "hat", "armor", "gloves", "shoes" };

    void OnEnable()
    {
        EquipTapEquipRefresh();
    }

    // The open tab's button white, the others gray.
    public void EquipTapBottomButton(int idx)
    {
        for (int i = 0; i < bottomBtn.Length; i++)
        {
            bottomBtn[i].color = i == idx ? Color.white : Color.gray;
        }
    }

    // A part's next level costs 1000 × (level + 1) money; the pet size and damage plus ask the
    // stones of equipSkill_price at their level.
    public void EquipTapEquipRefresh()
    {
        GameDatabase db = GameDatabase.GetInstance();
        for (int i = 0; i < lab_level.Length; i++)
        {
            int lv = int.Parse(i < 4 ? db.DictionaryGetData("userData4", i) : db.DictionaryGetData("userData0", i + 3));
            long price = i < 4 ? 1000L * (lv + 1) : long.Parse(db.gInfoValue.GetTxtFileData("equipSkill_price")[lv]);
            lab_level[i].text = "Lv." + lv;
            lab_price[i].text = price.ToString();
            if (i < 4)
            {
                bt_up[i].EquipmentBtnInfo(i, parts[i], price, "userData4");
            }
        }
    }
}
