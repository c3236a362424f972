/*
 * Shows the active language's background in white and the others in black, repainting whenever the
 * popup is enabled and after each language button. Each button returns early if its language is
 * already active; otherwise it starts the language-change coroutine and repaints.
 */
using UnityEngine;

public class popup_language : MonoBehaviour {
    [SerializeField]
    private UISprite bg_kr;
    [SerializeField]
    private UISprite bg_en;
    [SerializeField]
    private UISprite bg_cn;

    [SerializeField]
    private UILabel txt_kr;
    [SerializeField]
    private UILabel txt_en;
    [SerializeField]
    private UISprite lab_cn;


    void OnEnable() {
        Refresh();
    }

    void Refresh() {
        string lan = CsvData.GetInstance().GetLanguage();

        if (lan == "KR") {
            bg_kr.color = Color.white;
            bg_en.color = Color.black;
            bg_cn.color = Color.black;
        }
        else if (lan == "EN") {
            bg_kr.color = Color.black;
            bg_en.color = Color.white;
            bg_cn.color = Color.black;
        }
        else if (lan == "CN") {
            bg_kr.color = Color.black;
            bg_en.color = Color.black;
            bg_cn.color = Color.white;
        }
        else {
            // Any code other than KR, EN or CN is shown as English.
            bg_kr.color = Color.black;
            bg_en.color = Color.white;
            bg_cn.color = Color.black;
        }
    }
    public void button_kr() {
        if (CsvData.GetInstance().GetLanguage() == "KR") return;

        // StartCoroutine runs LanguageChange up to its first yield before returning, so the
        // following Refresh shows the new language only if it was set by then.
        StartCoroutine(GameManager.gm.LanguageChange("KR"));

        Refresh();
    }

    public void button_en() {
        if (CsvData.GetInstance().GetLanguage() == "EN") return;

        StartCoroutine(GameManager.gm.LanguageChange("EN"));

        Refresh();
    }

    public void button_cn() {
        if (CsvData.GetInstance().GetLanguage() == "CN") return;

        StartCoroutine(GameManager.gm.LanguageChange("CN"));

        Refresh();
    }


}
