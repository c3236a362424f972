using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class EventSystemChecker : MonoBehaviour
{
    public GameObject eventSystem;

    /// <summary>
    /// Waits for the end of the first frame so every scene object exists before searching, and
    /// spawns the prefab only if none is found.
    /// </summary>
    IEnumerator Start()
    {
        // We have to wait a frame so Unity can setup the scene first
        yield return new WaitForEndOfFrame();

        // Check that there's an existing event system
        EventSystem system = FindObjectOfType<EventSystem>();
        if (!system)
        {
            Instantiate(eventSystem);
        }
    }
}
