/*
 * Tests that drive the game's start the way a player would: through the Intro, sign-in, sign-up or
 * guest login and loading into the Game scene, plus core jobs of GPGSMng and GameManager once it
 * is running. Each test calls TestWorld.New before anything else to reset the engine and state,
 * then starts the in-process server, which also sets GAME_SERVER. It then picks a player through
 * GAME_PLAYER_ID and runs frames with TestGame.RunUntil until a condition holds. Environment
 * variables, the static test flags and CurrentCulture are process-wide, so any test that changes a
 * flag or the culture restores it in a finally block.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using Boomlagoon.JSON;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The start as a player starts it (Intro, sign-in, loading, the Game scene) and GPGSMng's and
// GameManager's core jobs.
public class StartTests
{
    /// <summary>
    /// Looked up through the singleton on every access rather than cached, so it follows whichever
    /// GPGSMng the current scene has.
    /// </summary>
    static GPGSMng Mng { get { return Singleton<GPGSMng>.GetInstance; } }

    /// <summary>
    /// Also checks that the Intro sets the screen never to sleep and installs the prefs keys, and
    /// that the start ends with the player's id saved and a member index of 1.
    /// </summary>
    [Fact]
    public void TheStartSignsInLoadsThePlayerAndEntersTheGame()
    {
        TestWorld.New();
        // Disposed when the using block ends.
        using (GameServer.Server server = TestGame.Server())
        {
            UILabel progress = null;
            Environment.SetEnvironmentVariable("GAME_PLAYER_ID", "s1");
            Scenes.Register();
            SceneManager.LoadSceneAsync("Intro");
            // A zero-length step lets the Intro build its objects so the GPGSMng loading label can
            // be read. The label is kept so it can still be checked at 36 after the Game scene has
            // replaced the Intro.
            EngineLoop.Step(0f);
            progress = Mng.lab_LoadDataName;
            Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
            // The first key must still be the one TestWorld.New installed.
            Assert.Equal("KEY_PLACEHOLDER_1", EncryptedPlayerPrefs.keys[0]);
            Assert.NotNull(GameDatabase.GetInstance().noButton);

            // signUp is left true, so RunUntil taps Button_signup if the sign-up popup asks.
            Assert.True(TestGame.RunUntil(() => GameManager.gm != null));
            Assert.Equal("Game", SceneManager.GetActiveScene().name);
            // The expected prefix comes first, so the label's final text must start with intro
            // text 6.
            Assert.StartsWith(GameDatabase.GetInstance().IntroTextLoad(6), progress.text);
            Assert.Equal("s1", EncryptedPlayerPrefs.GetString("userId"));
            Assert.Equal(1, NetworkManager.Instance.u_mIdx);
        }
    }

    [Fact]
    public void ANewerRequiredVersionKeepsTheUpdateNotice()
    {
        TestWorld.New();
        // Started directly rather than through TestGame.Server so it can be given "2.0.0". That is
        // why GAME_SERVER has to be set by hand on the next line.
        using (GameServer.Server server = GameServer.Server.Start(0, "2.0.0"))
        {
            Environment.SetEnvironmentVariable("GAME_SERVER", server.BaseUrl);
            // The result is not asserted: the start is expected to stay in the Intro, so RunUntil
            // uses its full 30 seconds and returns false.
            TestGame.Start("s2");
            GameObject notice = GameObject.Find("popup_intro_notic(Clone)");
            Assert.Equal(GameDatabase.EtcStringLoad("etc_string", 11), notice.GetComponentInChildren<UILabel>().text);
            Assert.Equal("Intro", SceneManager.GetActiveScene().name);
            // The update notice must also stop the start before sign-in.
            Assert.False(Social.localUser.authenticated);
        }
    }

    [Fact]
    public void ANewPlayerSignsUpAsGuestOrAgreesAndSignsInAgain()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Environment.SetEnvironmentVariable("GAME_PLAYER_ID", "n1");
            Scenes.Register();
            SceneManager.LoadSceneAsync("Intro");
            // signUp is false so the sign-up popup is left open; the loop waits until it has set
            // its recommended-nick label.
            Assert.True(TestGame.RunUntil(() => Mng.label_signRecomNick != null, 30f, false));
            GameObject signup = GameObject.Find("popup_signup(Clone)");
            Assert.True(signup.activeSelf);
            Assert.NotNull(Mng.label_signUserNick);

            Mng.InformationAgreePopUp();
            GameObject agree = GameObject.Find("popup_InformationAgree(Clone)");
            Assert.True(agree.activeSelf);
            // Sign-up is hidden so that the wait at 78 can see it shown again once the agreement's
            // sign-in has finished.
            signup.SetActive(false);
            TestGame.Tap("Button_agree");
            Assert.False(agree.activeSelf);
            // Tapping agree does not authenticate at once; that happens over later frames.
            Assert.False(Social.localUser.authenticated);
            Assert.True(TestGame.RunUntil(() => signup.activeSelf, 5f, false));
            Assert.True(Social.localUser.authenticated);

            Mng.Button_LoginGuest();
            // Guest login hides the no button, leaving only OK on a notice that shows etc_string
            // 37.
            Assert.False(GameDatabase.GetInstance().noButton.gameObject.activeSelf);
            GameObject notice = GameObject.Find("popup_intro_notic(Clone)");
            Assert.Equal(GameDatabase.EtcStringLoad("etc_string", 37), notice.GetComponentInChildren<UILabel>().text);
            GameObject.Find("Button_ok").SendMessage("OnClick", null);
            Assert.True(TestGame.RunUntil(() => GameManager.gm != null, 30f, false));
            string guest = EncryptedPlayerPrefs.GetString("userId");
            // A guest id is "g" followed by exactly 20 digits.
            Assert.Matches("^g[0-9]{20}$", guest);

            // Only the engine is reset here, not TestWorld.New, so the data folder, environment
            // and the saved guest id carry over into the second start.
            EngineLoop.Reset();
            Scenes.Register();
            SceneManager.LoadSceneAsync("Intro");
            EngineLoop.Step(0f);
            // Cleared so the wait at 96 can only pass once the guest login sets it to 1 again.
            NetworkManager.Instance.u_mIdx = 0;
            Mng.Login_IosGuest();
            Assert.True(TestGame.RunUntil(() => NetworkManager.Instance.u_mIdx == 1, 5f, false));
            Assert.Equal(guest, EncryptedPlayerPrefs.GetString("userId"));
        }
    }

    [Fact]
    public void ACancelledSignInWaitsForTheRetryTap()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            // A static flag that makes sign-in come back cancelled. The finally block clears it so
            // later tests and the retry at 128 are unaffected.
            GooglePlayGames.PlayGamesLocalUser.testCancelled = true;
            try
            {
                Environment.SetEnvironmentVariable("GAME_PLAYER_ID", "s10");
                Scenes.Register();
                SceneManager.LoadSceneAsync("Intro");
                Assert.True(TestGame.RunUntil(() => GameObject.Find("popup_intro_notic(Clone)") != null, 5f));
                GameObject notice = GameObject.Find("popup_intro_notic(Clone)");
                Assert.Equal(GameDatabase.EtcStringLoad("etc_string", 10), notice.GetComponentInChildren<UILabel>().text);
                // The loading label shows intro text 7 while the start waits.
                Assert.Equal(GameDatabase.GetInstance().IntroTextLoad(7), Mng.lab_LoadDataName.text);

                // Signing in again after the agreement fails the same way.
                notice.SetActive(false);
                Mng.InformationAgreePopUp();
                TestGame.Tap("Button_agree");
                Assert.True(TestGame.RunUntil(() => notice.activeSelf, 3f));
            }
            finally
            {
                GooglePlayGames.PlayGamesLocalUser.testCancelled = false;
            }
            // With the flag cleared, the notice's OK button retries sign-in, which now succeeds
            // and carries the start into the Game scene.
            TestGame.Tap("Button_ok");
            Assert.True(TestGame.RunUntil(() => GameManager.gm != null && SceneManager.GetActiveScene().name == "Game"));
        }
    }

    [Fact]
    public void LeaderboardAndAchievementsSignInFirstBehindTheLoadingPopup()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Assert.True(TestGame.Start("s4"));
            GameManager.gm.POPUP_CLOSE(GameManager.gm.popup_fur); // the new player's first-play reward
            // Slot 2 is the loading popup (see 276).
            GameObject loading = GameManager.gm.ETC_GAMEOBJECT[2];
            TestGame.Tap("Button_main_option");
            // TestGame.Log captures Console output while the tap runs.
            Assert.Contains("leaderboard UI for s4", TestGame.Log(() => TestGame.Tap("Button_gpgs_rank")));
            // Signed out first, so the achievements tap must sign in again; 146 checks that it
            // did, and 147–148 check that no popup is left open afterwards.
            Mng.LogoutGPGS();
            Assert.Contains("achievements UI for s4", TestGame.Log(() => TestGame.Tap("Button_gpgs_ach")));
            Assert.True(GPGServiceDataManager.CheckLogin());
            Assert.False(loading.activeSelf);
            Assert.False(GameManager.gm.nowPopup);

            // Logging out signs out behind the loading popup and restarts from the Intro, which signs in again.
            GameManager old = GameManager.gm;
            TestGame.Tap("Button_logout");
            Assert.False(GPGServiceDataManager.CheckLogin());
            Assert.True(loading.activeSelf);
            // Read from the old manager, whose loading popup shows the logout text (etc_string
            // 576) before the restart replaces it.
            Assert.Equal(GameDatabase.EtcStringLoad("etc_string", 576), old.label_etc[7].text);
            // The wait needs a different, live GameManager in the Game scene.
            Assert.True(TestGame.RunUntil(() => GameManager.gm != old && GameManager.gm.gameObject != null && SceneManager.GetActiveScene().name == "Game"));
            Assert.True(GPGServiceDataManager.CheckLogin());
        }
    }

    [Fact]
    public void SharingCaptureAndPushDefaults()
    {
        // The returned folder is searched for the screenshot at 185.
        string dir = TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            // A normal start logs no push defaults; compare the ko-KR start at 194.
            Assert.DoesNotContain("default", TestGame.Log(() => Assert.True(TestGame.Start("s5"))));
            Assert.Contains("Share: " + Application.productName + " " + GPGSMng.storeUrl, TestGame.Log(() => Mng.ShareUrl()));
            // The extra zero-length step lets the capture run a frame: the share must carry an
            // image without a ReadPixels call.
            string shared = TestGame.Log(() => { TestGame.Tap("ETC_GAMEOBJECT24"); EngineLoop.Step(0f); });
            Assert.Contains("with image", shared);
            Assert.DoesNotContain("ReadPixels", shared);
            // A static flag that makes the permission request come back denied; the finally block
            // clears it. The denial shows etc_string 574.
            UniAndroidPermission.testDenied = true;
            try
            {
                TestGame.Tap("ETC_GAMEOBJECT24");
            }
            finally
            {
                UniAndroidPermission.testDenied = false;
            }
            Assert.Equal(GameDatabase.EtcStringLoad("etc_string", 574), GameManager.gm.lab_conf_info.text);

            // Capture is a private coroutine, so it is found by reflection, invoked for its
            // IEnumerator and started on Mng.
            Mng.StartCoroutine((IEnumerator)typeof(GPGSMng).GetMethod("Capture", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Mng, null));
            // The condition is never true, so this just runs frames for 0.2 seconds.
            TestGame.RunUntil(() => false, 0.2f);
            string[] shots = Directory.GetFiles(dir, "screenshot*.png");
            Assert.Single(shots);
            // 0x89 is the first byte of the PNG file signature.
            Assert.Equal(0x89, File.ReadAllBytes(shots[0])[0]);

            // The culture is saved, set to Korean for the restart and restored in finally.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
            try
            {
                EngineLoop.Reset();
                string log = TestGame.Log(() => TestGame.Start("s5"));
                Assert.Contains("default smallIcon = small_icon", log);
                Assert.Contains("default title = " + GameDatabase.EtcStringLoad("etc_string", 534), log);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }

    [Fact]
    public void CloudDataLoadsAsTheSaveOfTheSignedInPlayer()
    {
        string dir = TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Assert.True(TestGame.Start("s6"));
            // Written after the start as this player's cloud save in the data folder: data44 holds
            // 77 and userData6 is empty.
            File.WriteAllText(Path.Combine(dir, "cloud_s6.json"), "{\"userData0\":{\"value\":{\"data44\":\"77\"}},\"userData6\":{\"value\":{}}}");
            Mng.FistUserDataLoad();
            // The loaded save must make the player's total diamonds 77.
            Assert.Equal(77, GameDatabase.GetInstance().gInfoValue.DiamondAll());
            Mng.LogoutGPGS();
            Assert.False(GPGServiceDataManager.CheckLogin());
        }
    }

    [Fact]
    public void MonsterHpTablesAreBuiltOnceAndReusedFromPrefs()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Assert.True(TestGame.Start("s7"));
            // The monster HP tables are kept in PlayerPrefs as JSON strings; each "_4" row has 20
            // entries.
            JSONObject hp300 = JSONObject.Parse(PlayerPrefs.GetString("obj_MonsterHp300"));
            Assert.Equal(20, hp300["hp_monster_300_4"].Array.Length);
            Assert.Equal(20, JSONObject.Parse(PlayerPrefs.GetString("obj_MonsterHp500"))["hp_monster_500_4"].Array.Length);
            Assert.Equal(hp300.ToString(), GameDatabase.GetInstance().gInfoValue.BigMonsterHp300.ToString());
            // The values are stored as strings because they can exceed long.MaxValue;
            // BigInteger.Parse reads them.
            Assert.True(System.Numerics.BigInteger.Parse(hp300["hp_monster_300_0"].Array[0].Str) > long.MaxValue);

            // An emptied row that a rebuild would fill again: the second start must still show it
            // empty, so the tables come from prefs.
            hp300["hp_monster_0_0"] = new JSONArray();
            PlayerPrefs.SetString("obj_MonsterHp300", hp300.ToString());
            EngineLoop.Reset();
            Assert.True(TestGame.Start("s7"));
            Assert.Equal(0, GameDatabase.GetInstance().gInfoValue.BigMonsterHp300["hp_monster_0_0"].Array.Length);
        }
    }

    [Fact]
    public void TheClockTicksEverySecond()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Assert.True(TestGame.Start("s8"));
            long time = NetworkManager.Instance.mSvTime;
            long left = NetworkManager.Instance.Hour24Second;
            // Slightly over three seconds, so the third one-second tick falls inside the run; the
            // server time goes up by 3 and the seconds left in the day go down by 3.
            EngineLoop.Run(3.01f);
            Assert.Equal(time + 3, NetworkManager.Instance.mSvTime);
            Assert.Equal(left - 3, NetworkManager.Instance.Hour24Second);
        }
    }

    [Fact]
    public void NoticeAndLoadingPopupsAndThePauseChecks()
    {
        TestWorld.New();
        using (GameServer.Server server = TestGame.Server())
        {
            Assert.True(TestGame.Start("s9"));
            GameManager.gm.POPUP_CLOSE(GameManager.gm.popup_fur); // the new player's first-play reward
            GameManager gm = GameManager.gm;
            // The arguments fill the string's placeholders (see 266). With these arguments the
            // notice shows its no button and the 04 title sprite; the AppQuit call at 271 hides
            // the no button and uses the 03 sprite.
            gm.NotiTextPopUp(388, new[] { "S", "100" }, ButtonTag.None, false);
            Assert.Equal(GameDatabase.GetInstance().StringChangeInput(GameDatabase.EtcStringLoad("etc_string", 388), new[] { "S", "100" }), gm.lab_conf_info.text);
            Assert.Contains("100", gm.lab_conf_info.text);
            Assert.Equal("POP-up-copy_04", gm.notic_title_bg.spriteName);
            Assert.True(gm.notic_no_button.gameObject.activeSelf);
            Assert.Equal(ButtonTag.None, gm.notic_ok_button.bt);
            gm.NotiTextPopUp(26, null, ButtonTag.AppQuit);
            Assert.False(gm.notic_no_button.gameObject.activeSelf);
            Assert.Equal("POP-up-copy_03", gm.notic_title_bg.spriteName);

            // "save" and no argument both show etc_string 63; "logout" shows 576.
            gm.LoadingOpen("save");
            Assert.True(gm.ETC_GAMEOBJECT[2].activeSelf);
            Assert.Equal(GameDatabase.EtcStringLoad("etc_string", 63), gm.label_etc[7].text);
            gm.LoadingOpen();
            Assert.Equal(GameDatabase.EtcStringLoad("etc_string", 63), gm.label_etc[7].text);
            gm.LoadingOpen("logout");
            Assert.Equal(GameDatabase.EtcStringLoad("etc_string", 576), gm.label_etc[7].text);
            gm.LoadingClose();
            Assert.False(gm.ETC_GAMEOBJECT[2].activeSelf);

            // The notice is closed and a new MonsterObjMng set so that every pause check starts
            // out false.
            gm.POPUP_CLOSE(GameManager.OBJ_Notic);
            gm.now_MonsterObjMng = new MonsterObjMng();
            Assert.False(gm.MechanicFingerTimePauseCheck() || gm.BossDungeonTimePauseCheck() || gm.ActionPauseCheck() || gm.SkillProgressBarDelayCheck() || gm.FamilyAttackPause());
            // A stopped map pauses actions.
            gm.sMapping.moveState = MoveState.STOP;
            Assert.True(gm.ActionPauseCheck());
            gm.sMapping.moveState = MoveState.MOVE;
            // Rebirth time pauses the finger timer, family attacks and the skill bar, but not the
            // boss dungeon. GamePause then pauses the boss dungeon but not family attacks.
            gm.rebirthTime = true;
            Assert.True(gm.MechanicFingerTimePauseCheck() && gm.FamilyAttackPause() && gm.SkillProgressBarDelayCheck());
            Assert.False(gm.BossDungeonTimePauseCheck());
            gm.rebirthTime = false;
            gm.gType = GameType.GamePause;
            Assert.True(gm.BossDungeonTimePauseCheck());
            Assert.False(gm.FamilyAttackPause());
        }
    }
}
