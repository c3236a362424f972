/*
 * Handles the illustration reward button. A click credits the reward points, updates the
 * illustration's stored state based on its max level, refreshes the illustration view and sends
 * the matching server update.
 */
using UnityEngine;
using UnityEngine.UI;

public class IllustTapGetReliceReward : MonoBehaviour {

    public ILLUST_REWARD_BTN bt;
    public IllustrationInfo ill_Info;


    public int ill_number;
    public long ill_rwd_point;

    void OnClick()
    {
        switch (bt)
        {
            case ILLUST_REWARD_BTN.Reward:

                // ill_rwd_point is added to the long in userData0 slot 1; for example 1200 + 300
                // is stored as "1500".
                long u_point = long.Parse(GameDatabase.GetInstance().DictionaryGetData("userData0", 1));
                long temp_illust_point = u_point + ill_rwd_point;

                GameDatabase.GetInstance().DictionarySetData("userData0", 1, temp_illust_point.ToString());

                // ill_number is 1-based and the userData slots are 0-based, while the text tables
                // are read at ill_idx + 1.
                int ill_idx = ill_number - 1;
                int nowLv = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData15", ill_idx));
                int MaxLv = int.Parse(GameDatabase.GetInstance().gInfoValue.GetTxtFileData("illust_get_cnt")[ill_idx + 1]);

                // Only MaxLv 1 with nowLv 0 sets ill_grade. Every other case leaves it false and
                // sends a delete, including MaxLv 10 with nowLv 0, which first resets userData5.
                bool ill_grade = false;
                if (MaxLv == 10 && nowLv == 0)
                {
                    GameDatabase.GetInstance().DictionarySetData("userData5", ill_idx, "0");
                    ill_grade = false;
                }
                else if (MaxLv == 1 && nowLv == 0)
                {
                    GameDatabase.GetInstance().DictionarySetData("userData15", ill_idx, "1");
                    ill_grade = true;
                }

                GameManager.gm.illust_init.IllustReliceReward(ill_rwd_point, ill_idx + 1);
                GameManager.gm.illust_init.IllustCompleateRefresh();

                if (!ill_grade)
                {
                    NetworkManager.Instance.IllustratorDeleteSender(ill_idx);
                }
                else if (ill_grade)
                {
                    int lv = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData5", ill_idx));
                    int ill = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData6", ill_idx));
                    int rewardTaken = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData15", ill_idx));

                    int rating = int.Parse(GameDatabase.GetInstance().gInfoValue.GetTxtFileData("illust_rating")[ill_idx + 1]);
                    // The server receives rating times the userData5 level; rating 4 at level 3
                    // sends 12.
                    int ratingTotal = rating * lv;

                    NetworkManager.Instance.IllustratorUpdateSender(ill_idx, lv, ratingTotal, ill, 1);
                }

                NetworkManager.Instance.UserInfoSender();

                GameManager.gm.ViewInfoRefresh();

                break;
        }
    }
}
