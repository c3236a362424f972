// Stand-in for the generic MonoBehaviour Singleton<T> base: finds the one T in the scene or makes it.
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : Component
{
    static T instance;

    public static T GetInstance
    {
        get
        {
            if (instance == null || !(instance as Object))
            {
                instance = Object.FindObjectOfType<T>();
                if (instance == null) { instance = new GameObject(typeof(T).Name).AddComponent<T>(); }
            }
            return instance;
        }
    }
}
