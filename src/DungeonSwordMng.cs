using UnityEngine;

// The script of the dungeon sword popup (prefab popup_dungeon_sword_up); nothing calls into it.
public class DungeonSwordMng : MonoBehaviour
{
}
