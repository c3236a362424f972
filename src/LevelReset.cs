using UnityEngine;
using UnityEngine.EventSystems;

public class LevelReset : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Reloads the scene currently loaded; clicks reach here only through an EventSystem and
    /// raycaster.
    /// </summary>
    public void OnPointerClick(PointerEventData data)
    {
        // Restart the game from the level in the menu
        Application.LoadLevelAsync(Application.loadedLevelName);
    }
    
    // Update is called once per frame
    private void Update()
    {
    }
}
