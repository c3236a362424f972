using UnityEngine;

public class ButtonMng : MonoBehaviour
{
    public ButtonTag bt;
    public string etcString;
    public string etcString2;
    public int etcNumber;
    public int etcNumber2;

    // The actions of the Intro and notice buttons; the button's popup closes after it.
    void OnClick()
    {
        switch (bt)
        {
            case ButtonTag.IntroSignup:
                // Enabled again when the sign-up popup shows.
                GetComponent<BoxCollider>().enabled = false;
                NetworkManager.Instance.SignUpSender(NetworkManager.Instance.DeviceId(), NetworkManager.Instance.UserId(), Singleton<GPGSMng>.GetInstance.label_signRecomNick.text);
                break;
            case ButtonTag.IOS_GuestLogin:
                Singleton<GPGSMng>.GetInstance.Login_IosGuest();
                break;
            case ButtonTag.IntroNetworkError:
                Singleton<GPGSMng>.GetInstance.AppStart();
                break;
            case ButtonTag.AppVersitonStore:
                Application.OpenURL(GPGSMng.storeUrl);
                return;
            case ButtonTag.AppQuit:
                Application.Quit();
                return;
        }
        GameObject popup = transform.parent.gameObject;
        if (popup == GameManager.OBJ_Notic)
        {
            GameManager.gm.POPUP_CLOSE(popup);
        }
        else
        {
            NGUITools.SetActive(popup, false);
        }
    }
}
