/*
 * Shows a countdown until the next free family pick and switches the button between its free state
 * and its ad state. Availability comes from comparing NetworkManager.Instance.mi_family_pick with
 * the server time mSvTime: while the first is later, the free button is hidden and the remaining
 * time is shown. Update re-evaluates this once per second.
 */
using System;
using UnityEngine;

public class FreeFamilyPick : MonoBehaviour
{
	[SerializeField] UILabel free_f_pickTime;
	[SerializeField] GameObject FreeButton;
	[SerializeField] GameObject onEff;
	[SerializeField] UILabel refBtnTxt;

    /// <summary>
    /// Seconds left until the next refresh; it counts down with unscaled time, so the timer keeps
    /// running when Time.timeScale is 0.
    /// </summary>
    float sec1 = 1;
    [SerializeField] string fText = string.Empty;

    /// <summary>
    /// Sets the button label as soon as the object is enabled, before the first one-second tick.
    /// </summary>
    private void OnEnable()
    {
        if (NetworkManager.Instance.mi_family_pick > NetworkManager.Instance.mSvTime)
        {
            refBtnTxt.text = GameDatabase.EtcStringLoad("etc_string", 541).Replace("\\n", "\n");      //광고보기 공짜 뽑기 버튼 Text
        }
        else
        {
            refBtnTxt.text = GameDatabase.EtcStringLoad("etc_string", 542).Replace("\\n", "\n");      //무료 뽑기 버튼 Text
        }
    }

    void Start()
	{
        fText = GameDatabase.EtcStringLoad("etc_string", 540).Replace("\\n", "\n"); //바로 소환 Text

        FreeTime();
    }

    void Update()
	{
		sec1 -= Time.unscaledDeltaTime;

        if(sec1 <= 0 )
        {
     
            FreeTime();
            sec1 = 1;
        }

    }

    void FreeTime()
    {
        // Text, colour, effect and button change only on a state transition, which is detected
        // through FreeButton.activeSelf.
        if(NetworkManager.Instance.mi_family_pick > NetworkManager.Instance.mSvTime )
        {
            if (FreeButton.activeSelf)
            {
                refBtnTxt.text = GameDatabase.EtcStringLoad("etc_string", 541).Replace("\\n", "\n");      //광고보기 공짜 뽑기 버튼 Text
                refBtnTxt.color = Color.red;
                NGUITools.SetActive(onEff, false);
                NGUITools.SetActive(FreeButton, false);
            }

            FreeTimeText();
        }
        else
        {
            if(FreeButton.activeSelf == false)
            {
                refBtnTxt.text = GameDatabase.EtcStringLoad("etc_string", 542).Replace("\\n", "\n");      //무료 뽑기 버튼 Text
                refBtnTxt.color = Color.white;
                NGUITools.SetActive(onEff, true);
                NGUITools.SetActive(FreeButton, true);
            }
      
            // GameManager.sb is a shared builder, so it is cleared before each use.
            GameManager.StringBuilderRemove();
            free_f_pickTime.text = GameManager.sb.Append(fText).Append("00 : 00 : 00").ToString();
        }
    }


    void FreeTimeText()
    {
        // For example, a diff of 3725 gives 01 : 02 : 05; hours are not wrapped, so 90000 seconds
        // shows 25 hours.
        long diff = NetworkManager.Instance.mi_family_pick - NetworkManager.Instance.mSvTime;

        int hour = (int)(diff / 3600);
        int min = (int)((diff % 3600) / 60);
        int sec = (int)(diff % 60);

        string time = string.Format("{0:00} : {1:00} : {2:00}", hour, min, sec);
        GameManager.StringBuilderRemove();
        free_f_pickTime.text = GameManager.sb.Append(fText).Append(time).ToString();

    }

}
