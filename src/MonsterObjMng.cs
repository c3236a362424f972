using UnityEngine;
using ScottGarland;

// A monster on the field: its number (20 the boss), HP, place in the line (0 at the front) and
// sprite, tinted green while the poison aura works on it.
public class MonsterObjMng : MonoBehaviour
{
    public int enemy_num;
    public BigInteger enemy_hp = 0;
    public BigInteger defalt_hp = 0;
    public int moveposNum;
    public UISprite spr_monster;

    public void SpriteColorAurasPosion() { spr_monster.color = Color.green; }
    public void SpriteColorAurasPosionDefalt() { spr_monster.color = Color.white; }
}
