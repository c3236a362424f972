/*
 * Refreshes the story selection slots each time it is enabled. For each meter in StoryToonData's
 * StoryMeterCheck, it reads an encrypted flag keyed "meterstory" plus that meter. StoryToonMng
 * sets that flag to 1 when the chapter is shown, which unlocks the slot here.
 */
using UnityEngine;

public class StoryChoiceView : MonoBehaviour {
    [SerializeField]
    private UISprite[] boxBg;
    [SerializeField]
    private UISprite[] stoty_img;
    [SerializeField]
    private UILabel[] story_open_meter;
    [SerializeField]
    private GameObject[] lockObj;
    [SerializeField]
    private UILabel[] story_name;


    void OnEnable(){
        int[] mStoryMeter = StoryToonData.GetInstance().StoryMeterCheck;
        // All five UI arrays are indexed by the same i, so each must be at least as long as
        // StoryMeterCheck.
        for (int i = 0; i < mStoryMeter.Length; i++) {
            int checkMeter = mStoryMeter [i];

            GameManager.StringBuilderRemove();
            string storyMeterCheckText = GameManager.sb.Append("meterstory").Append (checkMeter).ToString();

            int openStory = EncryptedPlayerPrefs.GetInt (storyMeterCheckText);

            // A flag of 0 means the chapter has not been shown, so the slot gets its lock, a black
            // box, a hidden image and no name.
            if (openStory == 0) {
                NGUITools.SetActive(lockObj [i], true);
                story_name [i].text = string.Empty;

                boxBg [i].color = Color.black;
                stoty_img [i].alpha = 0.0f;

            } else {
                NGUITools.SetActive(lockObj [i], false);
                GameManager.StringBuilderRemove();
                // Slot names count from 1, so slot index 0 shows the tap_text entry followed by 1.
                story_name [i].text = GameManager.sb.Append(GameDatabase.EtcStringLoad("tap_text", 226)).Append(i + 1).ToString();

                boxBg [i].color = Color.white;
                stoty_img [i].alpha = 1f;
            }
        }
    }
}
