using UnityEngine;

public class SceneAndURLLoader : MonoBehaviour
{
    PauseMenu m_PauseMenu;		// 게임 실행 메뉴 관련한 버튼 초기화
    
    private void Awake()
    {
        // 게임 실행 메뉴 초기화
        m_PauseMenu = GetComponentInChildren<PauseMenu>();
    }
    
    /// <summary>
    /// Needs a PauseMenu among the children; the menu is closed before the scene switch.
    /// </summary>
    public void SceneLoad(string sceneName)	// 씬 불러오기 화면 구분요소
    {
        m_PauseMenu.MenuOff();		// 현재 게임 실행 메뉴 off
        Application.LoadLevel(sceneName);		// 해당 씬 불러오기 실행.
    }
    
    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }
}
