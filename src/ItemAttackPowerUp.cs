/*
 * Chooses the buff icon from levels stored in userData4 slots 5, 7 and 12. ItemAttackPowerUpStart
 * and ItemAttackPowerUpEnd run the same selection. MakePixelPerfect then resizes the sprite to the
 * chosen image.
 */
using UnityEngine;
using ScottGarland;

public class ItemAttackPowerUp : MonoBehaviour {

    [SerializeField]
    UISprite spr_AttackPowerUp;

    public void ItemAttackPowerUpStart()
    {        
        int x_2_lv = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData4", 5));
        int x_5_lv = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData4", 7));

        // The x2 and x5 checks are separate, so when both flags are on the x5 sprite wins. A level
        // of 100 or more picks the evo sprite, and with neither flag set the sprite stays as it
        // was.
        if (GameManager.sDM.ItemAttackPowerUpX2 == true && x_2_lv < 100)
        {
            spr_AttackPowerUp.spriteName = "x2_def";
        }
        else if (GameManager.sDM.ItemAttackPowerUpX2 == true && x_2_lv >= 100)
        {
            spr_AttackPowerUp.spriteName = "x2_evo";
        }
        if (GameManager.sDM.ItemAttackPowerUpX5 == true && x_5_lv < 100)
        {
            spr_AttackPowerUp.spriteName = "x5_def";
        }
        else if (GameManager.sDM.ItemAttackPowerUpX5 == true && x_5_lv >= 100)
        {
            spr_AttackPowerUp.spriteName = "x5_evo";
        }

        // 조절된 구역이 픽셀형식을 뽑아 낼수 있도록 되어 있지 않아 픽셀퍼팩을 해줌.
        spr_AttackPowerUp.MakePixelPerfect();
    }
    /// <summary>
    /// Same selection as ItemAttackPowerUpStart, with the flags and levels read again.
    /// </summary>
    public void ItemAttackPowerUpEnd()
    {
        int x_2_lv = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData4", 5));
        int x_5_lv = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData4", 7));

        if (GameManager.sDM.ItemAttackPowerUpX2 == true && x_2_lv < 100)
        {
            spr_AttackPowerUp.spriteName = "x2_def";
        }
        else if (GameManager.sDM.ItemAttackPowerUpX2 == true && x_2_lv >= 100)
        {
            spr_AttackPowerUp.spriteName = "x2_evo";
        }
        if (GameManager.sDM.ItemAttackPowerUpX5 == true && x_5_lv < 100)
        {
            spr_AttackPowerUp.spriteName = "x5_def";
        }
        else if (GameManager.sDM.ItemAttackPowerUpX5 == true && x_5_lv >= 100)
        {
            spr_AttackPowerUp.spriteName = "x5_evo";
        }

        // 조절된 구역이 픽셀형식을 뽑아 낼수 있도록 되어 있지 않아 픽셀퍼팩을 해줌.
        spr_AttackPowerUp.MakePixelPerfect();
    }

    public void ItemFpoStart()
    {
        // A value below 100 gives "fpo_sk_1" and 100 to 200 gives "fpo_sk_2"; above 200 the
        // previous sprite stays.
        int Val = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData4", 12));
        
        if (Val < 100)
        {
            spr_AttackPowerUp.spriteName = "fpo_sk_1";
        }
        else if(Val <= 200)
        {
            spr_AttackPowerUp.spriteName = "fpo_sk_2";
        }
        
        // 조절된 구역이 픽셀형식을 뽑아 낼수 있도록 되어 있지 않아 픽셀퍼팩을 해줌.
        spr_AttackPowerUp.MakePixelPerfect();
    }
}
