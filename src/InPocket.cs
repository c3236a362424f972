/*
 * Sets a monster sprite from saved data each time the object is enabled again. The first OnEnable
 * only sets aWake, so the sprite keeps its authored image until the next enable. After that the
 * name is "monster_" plus the value stored in the type dictionary at number, for example
 * "monster_7".
 */
using UnityEngine;

public class InPocket : MonoBehaviour {


    public int number;
    public string type = string.Empty;
    public UISprite sprite_mon;

    private bool aWake = false;

    public void OnEnable()
    {
        if (aWake)
        {
            int tempDerp = UnityEngine.Random.Range(0, 5);
            int THeadNumber = 1;
            if (type == "userData8")
            {
                THeadNumber = UnityEngine.Random.Range(1, 19);
            }
            else if (type == "userData9")
            {
                THeadNumber = 20;
            }

            GameManager.sb.Remove(0, GameManager.sb.Length);
            string Tstring = GameManager.sb.Append(tempDerp).Append("_").Append(THeadNumber).ToString();

            string theadKey = GameDatabase.GetInstance().DictionaryGetData(type, number);

            GameManager.sb.Remove(0, GameManager.sb.Length);
            sprite_mon.spriteName = GameManager.sb.Append("monster_").Append(theadKey).ToString();
        }

        aWake = true;
    }
}
