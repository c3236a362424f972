/*
 * Runs the story comic popup: it picks the chapter for the current or chosen meter, shows its
 * pages one at a time, and closes itself when the chapter ends. StoryChapterStart finds the
 * chapter and marks it seen, and SpriteView looks up each page's sprite and text through
 * StoryToonData and GameDatabase. B_Next and B_Back move now_storyTxtIdx and call SpriteView,
 * while B_Skip closes. With OptionOpen set, the popup replays from OpeionOpenMeter, can roll on to
 * the next chapter, and uses CheckChapter to limit paging back. Every close path clears OptionOpen
 * first.
 */
using UnityEngine;

public class StoryToonMng : MonoBehaviour {
    [SerializeField]
    private SpriteRenderer spriteRenderer;

    [SerializeField]
    private Sprite[] storyList;
    [SerializeField]
    private Sprite story_1_1_language_kr;
    [SerializeField]
    private Sprite story_1_1_language_en;

    [SerializeField]
    private UILabel meterNextStoryText;
    [SerializeField]
    private UILabel nowStoryText;
    [SerializeField]
    private UILabel NextCloseButtonText;
    [SerializeField]
    private UILabel text1;

    public bool OptionOpen = false;
    public bool CheckOpen = false;
    public int CheckChapter = 0;
    public bool playOpenMeterJump = false;

    [SerializeField]
    private int now_storyChapter = -1;
    [SerializeField]
    private int now_storyTxtIdx = -1;

    public int OpeionOpenMeter = 200;

    private bool option_lastPage = false;

    void Awake() {
        // Page sprite 0 is swapped for the language's version before any page is shown. Any
        // language other than KR gets the English sprite.
        if (CsvData.GetInstance().GetLanguage() == "KR") {
            storyList [0] = story_1_1_language_kr;
        } else {
            storyList [0] = story_1_1_language_en;
        }
    }

    public void StoryChapterStart() {
        if (!CheckOpen) {
            // CheckOpen only changes which etc_string line fills text1: 448 when set, 449
            // otherwise.
            text1.text = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[449].Replace("\\n", "\n");
        } else {
            text1.text = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[448].Replace("\\n", "\n");
        }

        NextCloseButtonText.text = "NEXT>";
        option_lastPage = false;
        // The meter normally comes from current map progress. The jump flag passes it through
        // StoryMeterJumpCheck, and option mode overrides both with OpeionOpenMeter.
        int mapRMN = GameDatabase.GetInstance().gInfoValue.MapRotateMapNumberAndMeter();
        if (playOpenMeterJump) {
            mapRMN = StoryToonData.GetInstance().StoryMeterJumpCheck(mapRMN);
        }

        if (OptionOpen) {
            mapRMN = OpeionOpenMeter;
        }
        int openStoryChapter = StoryToonData.GetInstance().StoryOpenChapter(mapRMN);

        // In option mode the chapter comes from OptionStoryOpenChapter instead. A result of -1
        // from either lookup means no chapter is open, so the popup closes without showing a page.
        if (OptionOpen) {
            openStoryChapter = StoryToonData.GetInstance().OptionStoryOpenChapter(mapRMN);
        }

        if (openStoryChapter == -1) {
            OptionOpen = false;
            GameManager.gm.POPUP_CLOSE(gameObject);
            return;
        }
        // The story choice shows a chapter's slot open once the chapter has been shown.
        EncryptedPlayerPrefs.SetInt("meterstory" + StoryToonData.GetInstance().StoryMeterCheck[openStoryChapter - 1], 1);
        // Chapter numbers start at 1, as the StoryMeterCheck lookup above subtracts one, and a
        // chapter always opens on page 0.
        SpriteView(openStoryChapter, 0);
    }

    private void RenderSpritePosition() {

    }

    private void SpriteView(int storyChapter, int storyTxtIdx) {
        now_storyChapter = storyChapter;

        // StorySpriteIdx returns null past the last page. Otherwise element 0 indexes storyList
        // and element 1 picks the chapter's text line.
        int[] spIdx = StoryToonData.GetInstance().StorySpriteIdx(storyChapter, storyTxtIdx);

        if (spIdx != null) {
            string storyTxtToon = GameDatabase.GetInstance().StoryChapterTextLoad(storyChapter, spIdx[1]);
            // If the text load returns the literal string "null", the current page and the stored
            // index are left unchanged.
            if (storyTxtToon != "null") {
                spriteRenderer.sprite = storyList[spIdx[0]];
                nowStoryText.text = storyTxtToon;

                // Looking one page ahead decides the button label. On the last page it becomes
                // CLOSE, and meterNextStoryText says where the next story opens.
                int[] nextStoryIdx = StoryToonData.GetInstance().StorySpriteIdx(storyChapter, storyTxtIdx + 1);

                if (nextStoryIdx == null) {
                    if (!OptionOpen) {
                        NextCloseButtonText.text = "CLOSE";

                        int mapRMN = GameDatabase.GetInstance().gInfoValue.MapRotateMapNumberAndMeter();
                        // When StoryNextMeter returns -1, etc_string 447 is shown with nothing
                        // inserted. Otherwise 446 is shown with the next meter inserted.
                        int nextMeter = StoryToonData.GetInstance().StoryNextMeter(mapRMN);
                        if (nextMeter == -1) {
                            string nextMeterText = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[447];
                            meterNextStoryText.text = GameDatabase.GetInstance().StringChangeInput(nextMeterText).Replace("\\n", "\n");
                        } else {
                            string nextMeterText = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[446];
                            string[] textInsert = new string[] { nextMeter.ToString() };
                            meterNextStoryText.text = GameDatabase.GetInstance().StringChangeInput(nextMeterText, textInsert).Replace("\\n", "\n");
                        }
                    } else {
                        if (OptionOpen) {
                            // In option mode, the next chapter is found from the meter after
                            // OpeionOpenMeter. Only when none opens is this the final page, and
                            // the message then depends on whether mi_meter has passed
                            // StoryMeterCheck[5].
                            int mapRMN = StoryToonData.GetInstance().StoryNextMeter(OpeionOpenMeter);
                            int openStoryChapter = StoryToonData.GetInstance().OptionStoryOpenChapter(mapRMN);

                            if (openStoryChapter == -1) {
                                NextCloseButtonText.text = "CLOSE";

                                bool openMoreFiveStory = false;
                                // Index 5 is read directly, so StoryMeterCheck needs at least six
                                // entries on this path.
                                int fiveMeter = StoryToonData.GetInstance().StoryMeterCheck[5];
                                if (NetworkManager.Instance.mi_meter > fiveMeter) {
                                    openMoreFiveStory = true;
                                }

                                if (openMoreFiveStory) {
                                    string nextMeterText = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[447];
                                    string[] textInsert = new string[] { mapRMN.ToString() };
                                    meterNextStoryText.text = GameDatabase.GetInstance().StringChangeInput(nextMeterText, textInsert).Replace("\\n", "\n");
                                } else {
                                    string nextMeterText = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[446];
                                    string[] textInsert = new string[] { mapRMN.ToString() };
                                    meterNextStoryText.text = GameDatabase.GetInstance().StringChangeInput(nextMeterText, textInsert).Replace("\\n", "\n");
                                }

                            }
                        }
                    }
                } else {
                    meterNextStoryText.text = string.Empty;
                }
            } else {
                return;
            }
        } else {

            // Paging past a chapter's end: a null on page 0 does nothing. On a later page the
            // popup either closes, or in option mode moves OpeionOpenMeter to the next story meter
            // and starts that chapter.
            if (storyTxtIdx > 0) {
                if (OptionOpen) {
                    int mapRMN = StoryToonData.GetInstance().StoryNextMeter(OpeionOpenMeter);

                    int openStoryChapter = StoryToonData.GetInstance().StoryOpenChapter(mapRMN);

                    openStoryChapter = StoryToonData.GetInstance().OptionStoryOpenChapter(mapRMN);

                    OpeionOpenMeter = mapRMN;

                    // StoryChapterStart reads the OpeionOpenMeter just set, so it resets the
                    // button label and last-page flag and marks the new chapter as seen.
                    StoryChapterStart();

                    SpriteView(openStoryChapter, 0);
                } else {
                    OptionOpen = false;
                    GameManager.gm.POPUP_CLOSE(gameObject);
                }
            }

            return;
        }
        // The page index is stored only after a page is shown. The early returns leave
        // now_storyTxtIdx as the button handlers set it.
        now_storyTxtIdx = storyTxtIdx;
    }

    /// <summary>
    /// Steps back one page, clamping the chapter to at least 1 and the page to at least 0, so
    /// pressing Back on page 0 redraws page 0.
    /// </summary>
    public void B_Back() {
        NextCloseButtonText.text = "NEXT>";
        int before_storyTxtIdx = now_storyTxtIdx;
        now_storyTxtIdx--;
        int max_story_chapter = StoryToonData.GetInstance().StoryMeterCheck.Length;
        int check_story_chapter = 1;
        if (OptionOpen) {
            check_story_chapter = CheckChapter;
        }

        if (now_storyChapter <= 1) {
            now_storyChapter = 1;
        } else if (now_storyChapter == max_story_chapter) {
            now_storyChapter = max_story_chapter;
        }

        if (now_storyTxtIdx < 0) {
            now_storyTxtIdx = 0;
        }

        if (OptionOpen) {
            option_lastPage = false;
            int[] spIdx = StoryToonData.GetInstance().StorySpriteIdx(now_storyChapter, now_storyTxtIdx + 1);
            if (spIdx != null) {
                // In option mode, when the page after the new index exists but the chapter differs
                // from CheckChapter, the move is undone without redrawing: the chapter resets to
                // CheckChapter and the page index is restored.
                if (CheckChapter != now_storyChapter) {
                    now_storyChapter = CheckChapter;
                    now_storyTxtIdx = before_storyTxtIdx;
                    return;
                }
            }
        }
        SpriteView(now_storyChapter, now_storyTxtIdx);
    }

    /// <summary>
    /// Advances one page. In option mode it checks the page after the new index; for example,
    /// moving from page 2 to 3 checks page 4. If that page is missing, the button reads CLOSE and
    /// option_lastPage makes the next press close the popup instead of paging.
    /// </summary>
    public void B_Next() {
        int before_storyTxtIdx = now_storyTxtIdx;
        now_storyTxtIdx++;


        if (OptionOpen) {
            if (!option_lastPage) {

                int[] spIdx = StoryToonData.GetInstance().StorySpriteIdx(now_storyChapter, now_storyTxtIdx + 1);
                if (spIdx != null) {

                } else {
                    NextCloseButtonText.text = "CLOSE";
                    option_lastPage = true;
                }
            } else {
                now_storyChapter = CheckChapter;
                now_storyTxtIdx = before_storyTxtIdx;

                OptionOpen = false;
                GameManager.gm.POPUP_CLOSE(gameObject);
                return;
            }
        }

        SpriteView(now_storyChapter, now_storyTxtIdx);
    }

    /// <summary>
    /// Closing from any page ends option mode, so the next StoryChapterStart uses the map meter
    /// again.
    /// </summary>
    public void B_Skip() {
        OptionOpen = false;
        GameManager.gm.POPUP_CLOSE(gameObject);
    }
}
