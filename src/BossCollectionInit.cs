using UnityEngine;

// The script of the boss collection popup (prefab popup_boss_collection); nothing calls into it.
public class BossCollectionInit : MonoBehaviour
{
}
