/*
 * Drives an options panel that, each time it is enabled, rereads stored settings and redraws the
 * labels and on/off sprites for the burn-in, damage-text, fiver and share options. The fiver and
 * share toggles first save their new state, to an EncryptedPlayerPrefs key or to CsvData edata.
 * They then call the same refresh methods used on enable, so the display is always rebuilt from
 * stored state. Labels are built in the shared GameManager.sb, which each method clears with
 * StringBuilderRemove before appending. In the shown code, sprite main3_07 goes with the ON or
 * AUTO state and main-copy_61 with OFF.
 */
using UnityEngine;

public class OptionTap : MonoBehaviour {

    [SerializeField]
    private UILabel label_BurnIn;

    [SerializeField]
    private UILabel label_DamageText;

    [SerializeField]
    private UISprite spr_DamageOnOff;//damagetext 온오프

    [SerializeField]
    private UILabel spr_DamageOnOff_txt1;//damagetext 온오프 AU그라 글씨

    [SerializeField]
    private UILabel Label_Fiver_OnOff;

    [SerializeField]
    private UISprite Sprite_Fiver_OnOff;
    public GameObject couponInputObj;//쿠폰입력창

    bool firstOn;

    [SerializeField]
    GameObject chuchun;

    [SerializeField]
    GameObject cafe;

    [SerializeField]
    GameObject language;

    [SerializeField]
    UISprite spr_ShareBg;

    void OnEnable()
    {
        BurnIn();
        DamageTextOnOff();
        // Passing false means enabling the panel only redraws the fiver option and never flips its
        // stored value.
        FiverOnOffMode(false);
        ShareOnOff();
    }

    void Start()
    {
        // The cafe entry is shown only when AppCountry returns "KR"; activeInHierarchy below also
        // reads false if a parent object is inactive.
        cafe.SetActive( NetworkManager.Instance.AppCountry() == "KR" );

        if(!cafe.activeInHierarchy)
        {
            // With cafe hidden, the language entry moves into its slot so the list keeps no gap.
            language.transform.localPosition = cafe.transform.localPosition;
        }
    }

    void o_Chuchun()
    {
        // A stored chuchun value of 1 hides the chuchun object; any other value shows it.
        if (GameDatabase.GetInstance().chuchun == 1)
        {
            NGUITools.SetActive(chuchun, false);
        }
        else
        {
            NGUITools.SetActive(chuchun, true);
        }
    }

    public void FiverOnOffMode(bool setOnOff = false)
    {
        // When true, the stored value is flipped before redrawing: 0 becomes 1, any other value
        // becomes 0.
        if(setOnOff)
        {
            int iOnOff = EncryptedPlayerPrefs.GetInt("Fiver_OnOff");

            if(iOnOff == 0 )
            {
                EncryptedPlayerPrefs.SetInt("Fiver_OnOff" , 1);
            }
            else
            {
                EncryptedPlayerPrefs.SetInt("Fiver_OnOff" , 0);
            }
        }

        int iEndOnOff = EncryptedPlayerPrefs.GetInt("Fiver_OnOff");

        // Stored 0 maps to "ON" and 1 to "OFF"; the chosen word is the single substitution into
        // the tap_text 285 template.
        string[] strOnOff = new string[]
        {
            "ON",
            "OFF"
        };

        string[] strOnOffText =new string[]
        {
            strOnOff[iEndOnOff]
        };

        string strText = GameDatabase.EtcStringLoad("tap_text", 285);
        Label_Fiver_OnOff.text = GameDatabase.GetInstance().StringChangeInput(strText, strOnOffText);

        if (iEndOnOff == 0 )
            Sprite_Fiver_OnOff.spriteName = "main3_07";
        else
            Sprite_Fiver_OnOff.spriteName = "main-copy_61";
    }

    public void BurnIn()
    {
        // The ON/OFF word reflects whether ETC_GAMEOBJECT[20] is itself active, not a saved
        // preference.
        if(GameManager.gm.ETC_GAMEOBJECT[20].activeSelf == true)
        {
            string strCont = "";
            GameManager.StringBuilderRemove();
            // Entry 107 holds line breaks as a backslash followed by n, so they are turned into
            // real newlines before display.
            strCont = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[107].Replace("\\n", "\n");
            label_BurnIn.text = GameManager.sb.Append(strCont).Append("ON").ToString();
        }
        else
        {
            string strCont = "";
            GameManager.StringBuilderRemove();
            strCont = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[107].Replace("\\n", "\n");
            label_BurnIn.text = GameManager.sb.Append(strCont).Append("OFF").ToString();
        }
    }

    public void DamageTextOnOff()
    {
        string strCont = "";
        strCont = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("etc_string")[199].Replace("\\n", "\n");

        // Stored value 0 means AUTO, 1 means ON and 2 means OFF; any other value leaves both
        // labels and the sprite unchanged.
        int autoONOFF = EncryptedPlayerPrefs.GetInt("DamateTxt_Auto_On_Off");
        if(autoONOFF == 0)
        {
            GameManager.StringBuilderRemove();
            // AUTO adds two line breaks and fills the extra label with tap_text 227, while ON and
            // OFF clear that label.
            string str = GameManager.sb.Append(strCont).Append("AUTO\n\n").ToString();

            label_DamageText.text = str;

            spr_DamageOnOff.spriteName = "main3_07";
            spr_DamageOnOff_txt1.text = GameDatabase.GetInstance().gInfoValue.GetTxtFileData("tap_text")[227].Replace("\\n", "\n").ToString();
        }
        else if(autoONOFF == 1)
        {
            GameManager.StringBuilderRemove();
            string str = GameManager.sb.Append(strCont).Append("ON").ToString();

            label_DamageText.text = str;

            spr_DamageOnOff.spriteName = "main3_07";
            spr_DamageOnOff_txt1.text = "";
            
        }
        else if (autoONOFF == 2)
        {
            GameManager.StringBuilderRemove();
            string str = GameManager.sb.Append(strCont).Append("OFF").ToString();

            label_DamageText.text = str;

            spr_DamageOnOff.spriteName = "main-copy_61";
            spr_DamageOnOff_txt1.text = "";
        }
    }

    public void button_ShareOnOffChange()
    {
        CsvData.ed edata = CsvData.GetInstance().GetEdata();
        int onOff;
        
        // Flips 0 to 1 and any other value to 0, then calls shr_main_On for state 0 or
        // shr_main_Off for state 1.
        if(edata.mainShareOnOff == 0)
        {
            onOff = 1;
        }
        else
        {
            onOff = 0;
        }

        edata.mainShareOnOff = onOff;

        if (edata.mainShareOnOff == 0)
        {
            VoidDelegate.shr_main_On();
        }
        else if (edata.mainShareOnOff == 1)
        {
            VoidDelegate.shr_main_Off();
        }
        else
        {
            edata.mainShareOnOff = 1;
        }

        // The edited edata is written back before ShareOnOff reads it again to redraw the sprite.
        CsvData.GetInstance().SetEdata(edata);

        ShareOnOff();
    }
    void ShareOnOff()
    {
        int state = CsvData.GetInstance().GetEdata().mainShareOnOff;

        if(state == 0)
        {
            spr_ShareBg.spriteName = "main3_07";
        }
        else
        {
            spr_ShareBg.spriteName = "main-copy_61";
        }
    }
}
