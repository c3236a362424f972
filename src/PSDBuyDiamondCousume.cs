/*
 * Fills a purchase row for one rebirth-rating item, chosen by the serialized type: 0 potion, 1
 * ston, 2 h_ston. Each enable reads the current rating index from JuvenInfo(-1)[0] and shows the
 * item icon, its name with count, and the rating title. It then sets up the buy button according
 * to the player's diamond total.
 */
using UnityEngine;

public class PSDBuyDiamondCousume : MonoBehaviour {

    [SerializeField]
    int type;

    [SerializeField]
    UISprite uisprite_iCon;

    [SerializeField]
    UILabel uilabel_rating;

    [SerializeField]
    UILabel uilabel_count;

    [SerializeField]
    ButtonMng btn_buy;

    [SerializeField]
    UISprite uisprite_diaBg;

    void OnEnable()
    {
        int nowRatingIndex = GameDatabase.GetInstance().gInfoValue.JuvenInfo(-1)[0];

        string spriteName = string.Empty;
        string iconName = string.Empty;

        // If type is outside 0 to 2, the sprite and name stay empty and the count stays -1.
        int getCount = -1;

        switch(type)
        {
            case 0:
                spriteName = "potion";
                iconName = GameDatabase.EtcStringLoad("etc_string", 14);
                getCount = InAppData.GetInstance().RebirthRatingPotionCount(nowRatingIndex);
                break;
            case 1:
                spriteName = "ston";
                iconName = GameDatabase.EtcStringLoad("etc_string", 15);
                getCount = InAppData.GetInstance().RebirthRatingStonCount(nowRatingIndex);
                break;
            case 2:
                spriteName = "h_ston";
                iconName = GameDatabase.EtcStringLoad("etc_string", 392);
                getCount = InAppData.GetInstance().RebirthRatingHStonCount(nowRatingIndex);
                break;
        }

        // The count above uses the uncapped index, while the rating text and etcNumber2 use the
        // index capped at 10; for index 12 the count comes from index 12 but the text comes from
        // juven_rt[10].
        if(nowRatingIndex >= 10)
        {
            nowRatingIndex = 10;
        }

        uisprite_iCon.spriteName = spriteName;
        uisprite_iCon.MakePixelPerfect();


        GameManager.StringBuilderRemove();
        string countText = GameManager.sb.Append(iconName).Append(" x").Append(getCount).ToString();
        uilabel_count.text = countText;

        string title = GameDatabase.EtcStringLoad("etc_string", 408);
        string content = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("juven_rt")[nowRatingIndex];

        GameManager.StringBuilderRemove();
        uilabel_rating.text = GameManager.sb.Append(title).Append(content).ToString();

        int DIAMOND_ALL = GameDatabase.GetInstance().gInfoValue.DiamondAll();

        // With 100 or more diamonds, the button carries the item name, a key such as
        // rebirth_rt_buy_potion, the count and the capped index, and opens the purchase notice.
        // Below 100 it gets the no-diamond tag and the off sprite.
        if (DIAMOND_ALL >= 100)
        {
            btn_buy.etcString = iconName;

            GameManager.StringBuilderRemove();
            string str =GameManager.sb.Append("rebirth_rt_buy_").Append(spriteName).ToString();
            btn_buy.etcString2 = str;

            btn_buy.etcNumber = getCount;
            btn_buy.etcNumber2 = nowRatingIndex;

            uisprite_diaBg.spriteName = "main3_07";
            btn_buy.bt = ButtonTag.DiaUsePshs_buy_noti;
        }
        else
        {
            uisprite_diaBg.spriteName = "main-copy_61";
            btn_buy.bt = ButtonTag.DiaUseNoDia;
        }
    }
}
