/*
 * Moves this transform along a thrown arc from its parent's origin toward moveEndPos. Shoot resets
 * the transform, records the start and end world positions and derives the horizontal and vertical
 * speeds. It then arms motion 0.05 s later through ShootStart. FixedUpdate applies a scaled timer
 * to a parabola with 4.9·t² drop and spins the object. When the timer reaches xEndTime, it hides
 * the sprite and reports throwNum to GameManager.gm.PetAttackDamageAction.
 */
using UnityEngine;

public class PocketBallThrow : MonoBehaviour
{   //오른쪽으로 회전할 때 Z 축은 섬주됨.
    public int throwNum;

    [SerializeField]
    UISprite uSpr;
    public float xpwTime = 3f;
    public float ypw = 15;	//높이
    public float[] xpw = {0.6f};	//비율	1 = 끝점까지 ,
    public float xEndTime = 2;	// 2초안에 설정된 위치에 도달하지 못하면 사라짐.
    public Transform moveEndPos;	//도착지점

    [SerializeField]
    Transform thisTr;
    Vector3 startPos;
    Vector3 destPos;

    float timer = 0;

    float vx;
    float vy;
    /// <summary>
    /// vz is never assigned here, so the z coordinate stays at startPos.z during flight.
    /// </summary>
    float vz;

    bool shoot = false;

    public void Shoot()
    {
        timer = 0;

        thisTr.localPosition = Vector3.zero;
        thisTr.localEulerAngles = Vector3.zero;
        startPos = thisTr.position;
        destPos = moveEndPos.position;

        // At timer 1, x has covered the xpw[0] fraction of the horizontal distance: with xpw 0.6,
        // it is 60% of the way.
        vx = (destPos.x - startPos.x) * xpw[0];
        // With equal start and end heights and ypw 15, vy is 7.5, so at timer 1 the object is 7.5
        // − 4.9 = 2.6 above its start.
        vy = ((destPos.y - startPos.y +  (ypw * 1))/2);
        shoot = false;

        // Motion starts only when ShootStart runs 0.05 s later; until then FixedUpdate returns
        // early.
        Invoke("ShootStart", 0.05f);
    }

	private void ShootStart()
	{
		shoot = true;
	}

    void FixedUpdate()
    {
        if (shoot == false)
        {
            return;
        }

        // Afer ACC
        timer += (Time.deltaTime * xpwTime);
        float x = (startPos.x + (vx * timer));
        float y = (startPos.y + (vy * timer)) - (4.9f * (timer * timer));
        float z = (startPos.z + (vz * timer));

        thisTr.position = new Vector3(x, y, z);

       thisTr.Rotate(0, 0, -2);
        if (xEndTime <= timer)
        {
            shoot = false;

            //정한시간안에 타겟에 도달하지 못하면 비활성.
            uSpr.spriteName = "No";
            GameManager.gm.PetAttackDamageAction(throwNum);
        }
    }

}
