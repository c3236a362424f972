using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Prime31;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

using SocialConnector;
using TALMEVEX_Ads;
using ScottGarland;

#if UNITY_IOS
using UnityEngine.iOS;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
#else
using GooglePlayGames;
using Facebook.Unity;
#endif

using UnityEngine.Networking;

using Boomlagoon.JSON;


public class GPGSMng : Singleton<GPGSMng>
{
    public UILabel[] aaaa111;

    // <20.03.07>
    public GameObject gameMgr;
    public UnityAdsManager uADMng;
    public GoogleAdMobManager gAdMob; // <20.03.14>
    public Igawarks igawarks_adPOPcorn; // <20.03.14>
    public TnkFactoryMng tnkFactory;

    //
    public GameObject IntroLOADING; // <20.03.07>
    [SerializeField]
    GameObject IntroSceneNext=null; // <20.03.07>
    public UILabel user_id;
    public GameObject UIRoot; // <20.01.09>
    public GameObject popup_root; // <20.01.09>  // ----> NetworkManager_Client / popup_LoginLoadingNotic.cs
    GameObject signupPopUp;
    public UILabel lab_LoadDataName; // <20.01.09>

    public UILabel label_signUserNick;
    public UILabel label_signRecomNick;

    public UIPanel panel_sign_nick1;
    public UIPanel panel_sign_nick2;

    public string _registrationId = String.Empty;

    public int RotateNum = 400;
    public float monMtExp_f1 = 23;
    public int big_dividing = 10000;
    public int powRcnt = 1;
    public BigInteger temp_beforHp = 0;

    public string decideLabel;
    public string cancelLabel;
    public string closeLabel;

    public UILabel LoginSetTxt;

    bool b_func_stop;

    bool _isSetDeviceToken;
    public string _iosPushToken;

    public static bool GPGSLoadData = false;

    public static string storeUrl
    {
        get
        {
            if ( NetworkManager.Instance.AppCountry() == "KR")
            {
                return "https://play.google.com/store/apps/details?id=com.example.game";
            }
            else if (NetworkManager.Instance.AppCountry() == "JP")
            {
            return "https://play.google.com/store/apps/details?id=com.example.gamejp";
            }
            else if (NetworkManager.Instance.AppCountry() == "EN")
            {
                return "https://play.google.com/store/apps/details?id=com.example.game";
            }
            else
            {
                return "https://play.google.com/store/apps/details?id=com.example.game";
            }
        }
    }

    public void IntroLoadDataText(string txtStr) // <20.01.17>
    {
        lab_LoadDataName.text = txtStr;
    }
    void OnEnable()
    {
        MonsterHpSetting(0, 300);
    }
    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep; // 슬립 안되게 고정
        Application.runInBackground = true; // <20.02.17>
        EncryptedPlayerPrefs.keys = new string[5] { "KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5" };
        DialogManager.Instance.SetLabel(decideLabel, cancelLabel, closeLabel);
        GameObject.DontDestroyOnLoad(this);
        Application.runInBackground = true;
        GameDatabase.GetInstance();
        GameDatabase.GetInstance().AppStartNotic();
    }

    // Use this for initialization
    void Start()
    {

        if (Screen.width <= 768 && Screen.height <= 1024)
        {
            Screen.SetResolution(480, 800, true);
        }
        GoogleCloudMessaging.register( "YOUR_GCM_SENDER_ID");
        
        // listen for a new device token
        GoogleCloudMessagingManager.registrationSucceededEvent += delegate (string regId)
        {
            _registrationId = regId;
            GCMPush();
        };
        LoginSetTxt.text = string.Empty;

        Debug.LogWarning(" ########### _registrationId :" + _registrationId);
        Debug.LogWarning(" ########### PlayerPrefs_registrationId :" + PlayerPrefs.GetString("registrationId"));
        AppStart();
    }

    public void FuncStop()
    {
        b_func_stop = true;
    }
    public IEnumerator Func()
    {
        float t = 0;
        while (true)
        {
            if (b_func_stop) yield break;
            t += Time.deltaTime;
            if (t >= 1.0f * Time.timeScale)
            {
                t -= 1.0f * Time.timeScale; // 타임스케일 공식 in Func() 함수
                if (Application.isPlaying)
                {
                    if (GameManager.gm != null)
                    {
                        GameManager.gm.Func();
                    }
                    NetworkManager.Instance.mSvTime++;
                    NetworkManager.Instance.Hour24Second--;

                }
            }
            yield return null;
        }
    }

    public void GCMPush()
    {
        if (NetworkManager.Instance.AppCountry() != "KR") //국내만
            return;

        string Cont = GameDatabase.EtcStringLoad("etc_string", 534);
        string SubCont = GameDatabase.EtcStringLoad("etc_string", 535);
        GoogleCloudMessaging.setPushNotificationDefaultValueForKey("smallIcon", "small_icon");
        GoogleCloudMessaging.setPushNotificationDefaultValueForKey("vibration", "0");
        GoogleCloudMessaging.setPushNotificationDefaultValueForKey("sound", "0");
        GoogleCloudMessaging.setPushNotificationDefaultValueForKey("title", Cont);
        GoogleCloudMessaging.setPushNotificationDefaultValueForKey("subtitle", SubCont);
    }
    // Update is called once per frame
    void Update()
    {
    }

    public void AppStart()
    {
        string url = "http://203.0.113.10/init/app_init.json.txt";
        StartCoroutine(GameDatabase.GetInstance().AppVersion(url));
    }
   public bool PlatformCheck()
    {
        bool isAndroid =false;
        if(Application.platform == RuntimePlatform.Android)
        { isAndroid = true; }
        return isAndroid;
    }

    public void InitializeGPGS()
    {
        var config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder()
            // enables saving game progress.
            .EnableSavedGames()
            // build the configuration.
            .Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = false;
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();
    }

    GameObject infAgree;
    public void InformationAgreePopUp()
    {
        if (infAgree == null)
        {
            GameObject pop = Instantiate(GameDatabase.LoadPrefab("popup_InformationAgree"));
            pop.transform.parent = Singleton<GPGSMng>.GetInstance.popup_root.transform;
            pop.transform.localPosition = Vector3.zero;
            pop.transform.localScale = Vector3.one;
            pop.transform.localEulerAngles = Vector3.zero;
            infAgree = pop;
        }
        NGUITools.SetActive(infAgree, true);
    }
    GameObject obj_sign;
    BoxCollider box_signup;
    public void SignUpPopUp()
    {
        Debug.Log("SignUpPOPUP");
        if (obj_sign == null)
        {
            GameObject sign = Instantiate(GameDatabase.LoadPrefab("popup_signup"));

            sign.transform.parent = popup_root.transform;
            sign.transform.localPosition = Vector3.zero;
            sign.transform.localScale = Vector3.one;
            sign.transform.eulerAngles = Vector3.zero;
            signupPopUp = sign;
            obj_sign = sign;

            Transform[] AllChild = sign.GetComponentsInChildren<Transform>();
            foreach (Transform t in AllChild)
            {
                if (t.name == "Label_signupUserNick")
                {
                    label_signUserNick = t.GetComponent<UILabel>();
                }
                if (t.name == "Label_signupRecomNick")
                {
                    label_signRecomNick = t.GetComponent<UILabel>();
                }
                if (t.name == "Button_signup")
                {
                    box_signup = t.GetComponent<BoxCollider>();
                }
            }
        }
        box_signup.enabled = true;
        NGUITools.SetActive(obj_sign, true);
    }
    void MonsterHpSetting( int s_rotate, int end_rotate )
    {
        #region monsterHp300
        Debug.Log("s_rotate:" + s_rotate + ", end_rotate:" + end_rotate);

        bool mhCheck = false;
        string mhPref300 = PlayerPrefs.GetString("obj_MonsterHp300");
        string mhPref500 = PlayerPrefs.GetString("obj_MonsterHp500");
        string mhPref600 = PlayerPrefs.GetString("obj_MonsterHp600");

        if ( mhPref300 != string.Empty && mhPref500 != string.Empty)
        {
            JSONObject tmp300 = JSONObject.Parse(PlayerPrefs.GetString("obj_MonsterHp300"));
            JSONObject tmp500 = JSONObject.Parse(PlayerPrefs.GetString("obj_MonsterHp500"));
            JSONObject tmp600 = JSONObject.Parse(PlayerPrefs.GetString("obj_MonsterHp600"));

            GameDatabase.GetInstance().gInfoValue.BigMonsterHp300 = tmp300;
            GameDatabase.GetInstance().gInfoValue.BigMonsterHp500 = tmp500;
            GameDatabase.GetInstance().gInfoValue.BigMonsterHp600 = tmp600;
            mhCheck = true;
        }
        else
        {
            mhCheck = false;
        }

        bool hpBreak = false;

        if (mhCheck == false)
        {
            PlayerPrefs.SetInt("option_push", 1);

            JSONObject monsterHpData = new JSONObject();
            JSONObject monsterHpData_500 = new JSONObject();

            BigInteger hpCal = new BigInteger(25);      // ScottGarland.BigInteger
            BigInteger bicalSum = 0;
            StringBuilder sb_removeTemp = new StringBuilder();
            for(int rotCount = s_rotate; rotCount <= end_rotate; rotCount++)
            {
                RotateNum = rotCount;
                for ( int i = 0; i < 5; i++)
                {
                    sb_removeTemp.Remove(0, sb_removeTemp.Length);
                    string tempkey = sb_removeTemp.Append("hp_monster_").Append(rotCount).Append("_").Append(i).ToString();

                    JSONArray tempJ = new JSONArray();

                    for ( int k = 1; k <= 20; k++)
                    {
                        if (!hpBreak)
                        {
                            bicalSum = (BigInteger)(long)Mathf.Pow(monMtExp_f1, 2.35f);
                            if ( bicalSum <= 0 || bicalSum == long.MaxValue) // an overflowing cast saturates at long.MaxValue
                            {
                                bicalSum = 0;
                                hpBreak = true;
                            }
                        }
                        else
                        {
                            bicalSum = 0;
                        }

                        if (bicalSum <= 0)
                        {
                            if(temp_beforHp == 0)
                            {
                                temp_beforHp = long.MaxValue;
                            }
                            BigInteger beforHp = temp_beforHp / big_dividing;
                            hpCal = GameDatabase.GetInstance().GameDatabaseCalculation(temp_beforHp.ToString(), beforHp);
                            
                            temp_beforHp = hpCal;

                            if ( k == 20 )
                            {
                                hpCal = hpCal * 4;
                                big_dividing = big_dividing - 2;
                            }
                        }
                        else if (k != 20)
                        {
                            hpCal = bicalSum;
                        }
                        //20v 만 보상 4배
                        else if ( k == 20)
                        {
                            // 3-20 v 몹체력 계산
                            switch ( rotCount )
                            {
                                case 0:
                                    bicalSum = bicalSum * 1;
                                    break;
                                case 1:
                                    bicalSum = bicalSum * 2;
                                    break;
                                case 2:
                                    bicalSum = bicalSum * 3;
                                    break;
                                default :
                                    bicalSum = bicalSum * 4;
                                    break;
                            }
                            hpCal = bicalSum;
                        }
                        
                        tempJ.Add(hpCal.ToString());                        
                        
                        powRcnt++;
                        monMtExp_f1 = monMtExp_f1 + 3.5f + rotCount + powRcnt; // <---- Param

                        if ( rotCount <= 300)
                        {
                            monsterHpData.Add(tempkey, tempJ);
                        }else if ( rotCount <= 500)
                        {
                            monsterHpData_500.Add(tempkey, tempJ);
                        }
                    }
                }
            }

            if (end_rotate == 300)
            {
                GameDatabase.GetInstance().gInfoValue.BigMonsterHp300 = monsterHpData;

                byte[] encryptedBytes = AesEncrypt.Instance.EncryptStringToBytes_Aes(monsterHpData.ToString() );
                string decryptedText = AesEncrypt.Instance.DecryptStringFromBytes_Aes(encryptedBytes);

                PlayerPrefs.SetString("obj_MonsterHp300", decryptedText.ToString());
            }
            if (end_rotate == 500)
            {
                GameDatabase.GetInstance().gInfoValue.BigMonsterHp500 = monsterHpData_500;

                byte[] encryptedBytes = AesEncrypt.Instance.EncryptStringToBytes_Aes(monsterHpData_500.ToString());
                string decryptedText = AesEncrypt.Instance.DecryptStringFromBytes_Aes(encryptedBytes);

                PlayerPrefs.SetString("obj_MonsterHp500", decryptedText.ToString());
            }
        }
        #endregion
    }

    //<summary>게스트 로그인 No Button</summary>
    public void Button_LoginGuest()
    {
        NGUITools.SetActive(GameDatabase.GetInstance().noButton.gameObject, false);
        GameDatabase.GetInstance().IntroNotic(37, null, false, ButtonTag.PopUpCloseNoAction, ButtonTag.IOS_GuestLogin);
    }
    public void Login_IosGuest()
    {
        if (NetworkManager.Instance.ClaSaveId() == string.Empty)
        {
            string DeviceId = NetworkManager.Instance.DeviceId();
            string RandomId = GameDatabase.GetInstance().CreateTempRandomId();  // <18.09.14>
            NetworkManager.Instance.SignUpSender(DeviceId, RandomId, string.Empty); // <18.09.14>
        }
        else
        {
            NetworkManager.Instance.LoginSender(NetworkManager.Instance.ClaSaveId());
        }
    }

    public void LoginTry()
    {// ios 버튼 삭제 후 안드로이드 로그인 연결// 게스트 -> 구글
        MonsterHpSetting(301, 500);
        GameDatabase.GetInstance().LoadDataBase();
        bool check = GPGServiceDataManager.CheckLogin();
        Debug.Log("google login state :" + GPGServiceDataManager.CheckLogin());
        Singleton<GPGSMng>.GetInstance.IntroLoadDataText(GameDatabase.GetInstance().IntroTextLoad(2));
        ANDROIDLoginGPGS();
    }

    public void ClaDataDelete()
    {
        EncryptedPlayerPrefs.DeleteKey("userAllData");
        EncryptedPlayerPrefs.DeleteKey("DayDungeonItem");
        GameDatabase.GetInstance().gInfoValue.DayDungeonItem = new GameInfoValue().DayDungeonItem;
        GameDatabase.GetInstance().LoadDataBase();
    }

    void ANDROIDLoginGPGS()// 안드로이드는 비차단
    {
        NetworkManager.Instance.StartActivityIndicator();
        // start of loading scene
        Singleton<GPGSMng>.GetInstance.InitializeGPGS();
        Social.localUser.Authenticate((bool success) => {
            Debug.Log("google login :" + success);

            if (success)
            {
                string savedUserId = EncryptedPlayerPrefs.GetString("userId");
                Debug.Log("cla_userId : " + savedUserId);
                Debug.Log("now_userId : " + NetworkManager.Instance.UserId());
                if (savedUserId != NetworkManager.Instance.UserId() || savedUserId == string.Empty)// 클라 아이디와 구글아이디 값이 맞지 않거나, 클라값이 없을 경우
                {
                    ClaDataDelete();// 기본 유저 정보 삭제
                }
                NetworkManager.Instance.LoginSender(NetworkManager.Instance.UserId());
            }
            else
            {
                // The player signs in again from the notice's retry button.
                Singleton<GPGSMng>.GetInstance.IntroLoadDataText(GameDatabase.GetInstance().IntroTextLoad(7));
                GameDatabase.GetInstance().IntroNotic(10, null, false, ButtonTag.AppQuit, ButtonTag.IntroNetworkError);
            }
        });
    }

    public void AgreeLogin()
    {
        // 동의창 확인 후 다시 로그인 되도록
        StartCoroutine(AgreeReLogin());
    }
    IEnumerator AgreeReLogin()
    {
        NetworkManager.Instance.signCount = 0;
        ((PlayGamesPlatform)Social.Active).SignOut();
        yield return new WaitForSeconds(1.0f);
        Singleton<GPGSMng>.GetInstance.InitializeGPGS();
        Social.localUser.Authenticate((bool success) => {
            if (success)
            {
                NetworkManager.Instance.LoginSender(NetworkManager.Instance.UserId());
            }
            else
            {
                GameDatabase.GetInstance().IntroNotic(10, null, false, ButtonTag.AppQuit, ButtonTag.IntroNetworkError);
            }
        });
        yield break;
    }

    public void FistUserDataLoad()
    { // 2. 1 google data load
        Debug.Log(" 2 - 1 google data load");
        GPGServiceDataManager.LoadFromCloud();
        Debug.Log(" 2 - 2 google data load");
    }

    public void LogoutGPGS()
    {
        if (GPGServiceDataManager.CheckLogin())
        {
            ((PlayGamesPlatform)Social.Active).SignOut();
        }
    }
    public Texture2D GetImageGPGS()
    {
        return null;
    }

    public string GetNameGPGS()
    {
        return null;
    }



    public void ClickShowLeaderBoard() // 리더보드 보기 버튼
    {
        if (GPGServiceDataManager.CheckLogin() == false)
        {
            if (GameManager.gm.ETC_GAMEOBJECT[2].activeSelf == false)
            {
                GameManager.gm.POPUP_OPEN(GameManager.gm.ETC_GAMEOBJECT[2]);
            }
            Singleton<GPGSMng>.GetInstance.InitializeGPGS();
            Social.localUser.Authenticate((bool success) => {
                if (success)
                {
                    if (GameManager.gm.ETC_GAMEOBJECT[2].activeSelf == true)
                    {
                        GameManager.gm.POPUP_CLOSE(GameManager.gm.ETC_GAMEOBJECT[2], 0);
                    }
                    Social.ShowLeaderboardUI();
                }
            });
        }
        else
        {
            Social.ShowLeaderboardUI();
        }
    }
    public void ClickShowAchievements()
    {
        if (GPGServiceDataManager.CheckLogin() == false)
        {
            if (GameManager.gm.ETC_GAMEOBJECT[2].activeSelf == false)
            {
                GameManager.gm.POPUP_OPEN(GameManager.gm.ETC_GAMEOBJECT[2]);
            }
            Singleton<GPGSMng>.GetInstance.InitializeGPGS();
            Social.localUser.Authenticate((bool success) => {
                if (success)
                {
                    if (GameManager.gm.ETC_GAMEOBJECT[2].activeSelf == true)
                    {
                        GameManager.gm.POPUP_CLOSE(GameManager.gm.ETC_GAMEOBJECT[2], 0);
                    }
                    Social.ShowAchievementsUI();
                }
            });
        }
        else
        {
            Social.ShowAchievementsUI();
        }
    }

    #region Social Connector Settings

    public void googleId()
    {
    }

    public void ShareUrl()
    {
        GeneralShare fb = new GeneralShare();
        fb.shareText(Application.productName, GPGSMng.storeUrl);
    }

    public void ShareMessage()
    {
        if (UniAndroidPermission.IsPermitted(AndroidPermission.WRITE_EXTERNAL_STORAGE))
        {
            StartCoroutine(Shot());
        }
        // 권한 없으면 요청 한다.
        else
        {
            UniAndroidPermission.RequestPremission(AndroidPermission.WRITE_EXTERNAL_STORAGE, () => {
                StartCoroutine(Shot());
            }, () => {
                GameManager.gm.NotiTextPopUp(574);
            });
        }

        // The screen is read at the end of the frame.
        IEnumerator Shot()
        {
            yield return new WaitForEndOfFrame();
            Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
            texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, true);
            texture.Apply();

            GeneralShare.GetInstance().shareImageWithText(Application.productName, GPGSMng.storeUrl, texture);
            DestroyImmediate(texture);
        }
    }

    IEnumerator Capture()
    {

        yield return new WaitForEndOfFrame();

        StringBuilder sb = new StringBuilder();
        sb.Append(System.DateTime.Now.Year.ToString());
        sb.Append("_");
        sb.Append(System.DateTime.Now.Month.ToString());
        sb.Append("_");
        sb.Append(System.DateTime.Now.Day.ToString());
        sb.Append("_");
        sb.Append(System.DateTime.Now.Hour.ToString());
        sb.Append("_");
        sb.Append(System.DateTime.Now.Minute.ToString());
        sb.Append("_");
        sb.Append(System.DateTime.Now.Second.ToString());

        Texture2D _myScreenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        _myScreenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
        _myScreenShot.Apply();

        byte[] bytes = _myScreenShot.EncodeToPNG();
        DestroyImmediate(_myScreenShot);

        var path = Application.persistentDataPath + "/screenshot" + sb.ToString() + ".png";


        File.WriteAllBytes(path, bytes);

        yield return new WaitForEndOfFrame();

        SocialConnector.SocialConnector.Share(Application.productName, GPGSMng.storeUrl, path);
    }
    #endregion
    public void SceneLoad()
    {
        StartCoroutine(Singleton<GPGSMng>.GetInstance.GameSceneLoad());
    }
    public IEnumerator GameSceneLoad()
    {
        NetworkManager.Instance.StopActivityIndicator();
        Singleton<GPGSMng>.GetInstance.IntroLoadDataText(GameDatabase.GetInstance().IntroTextLoad(5));
        yield return new WaitForSeconds(0.2f);

        AsyncOperation async = SceneManager.LoadSceneAsync("Game");

        while (!async.isDone)
        {
            float p = async.progress * 100;
            float sp=p+15.0f;
            int pRounded = Mathf.RoundToInt(sp);
            if ( pRounded >=100)
            {
                pRounded = 100;
            }

            GameDatabase.sb.Remove(0, GameDatabase.sb.Length);
            string loadingStr = GameDatabase.sb.Append(GameDatabase.GetInstance().IntroTextLoad(6)).Append(pRounded).Append("% ※").ToString();
            Singleton<GPGSMng>.GetInstance.IntroLoadDataText(loadingStr);

            yield return true;
        }
    }
}
