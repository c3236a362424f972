/*
 * Provides empty pause and ad-list handlers that do nothing when called.
 */
using UnityEngine;

public class Igawarks : MonoBehaviour
{
    public void OnApplicationPause(bool pauseStatus)
    {
    }

    public void PopCornAdOpenAdList()
    {
    }
}
