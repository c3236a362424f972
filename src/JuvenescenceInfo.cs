/*
 * Fills the juvenescence info panel each time it is enabled, from the level in userData0 slot 22
 * and the values from JuvenInfo(-1). At 2500 or more the reward part is hidden. Below that it is
 * shown and its three labels are rebuilt.
 */
using UnityEngine;

public class JuvenescenceInfo : MonoBehaviour {

    [SerializeField]
    Transform obj_main;
    [SerializeField]
    GameObject obj_reward;
    [SerializeField]
    UILabel[] label;

    void OnEnable () {

        int max_lv = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData0", 22));
        int[] juven = GameDatabase.GetInstance().gInfoValue.JuvenInfo(-1);

        if (max_lv >= 2500)
        {
            NGUITools.SetActive(obj_reward, false);
        }
        else
        {
            NGUITools.SetActive(obj_reward, true);            

            if (max_lv < 2500)
            {
                // juven[0] selects the current "juven_rt" row and juven[0] + 1 the next, so
                // juven[0] must be below the table's last index.
                string str = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("juven_rt")[juven[0]];
                string nextStr = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("juven_rt")[juven[0] + 1];
                
                string t_str = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[387];                               
                GameManager.StringBuilderRemove();
                label[0].text = GameManager.sb.Append(t_str).Append(str).ToString();
                
                string t_str2 = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[388];
                // Text 388 takes the next row and juven[1] as its inputs; label[2] shows juven[2]
                // after an "x".
                string[] s_inputs = { nextStr.ToString(), juven[1].ToString() };
                label[1].text = GameDatabase.GetInstance().StringChangeInput(t_str2, s_inputs);
                
                GameManager.StringBuilderRemove();
                label[2].text = GameManager.sb.Append("x").Append(juven[2]).ToString();

                int rating = GameDatabase.GetInstance().gInfoValue.JuvenInfo(max_lv)[0];
                int ratingStartLv = GameDatabase.GetInstance().RecoveryLevel[rating];
            }
        }
    }	
}
