/*
 * Throws this transform in a spinning arc from its local origin toward moveEndPos, then resets and
 * throws it again in a loop.
 */
using UnityEngine;

public class TESTAAAAAA : MonoBehaviour {
    public float xpwTime = 3f;
    public float ypw = 15f;
    public float[] xpw = { 0.6f };
    public Transform moveEndPos;

    [SerializeField]
    private Transform thisTr;

    public float xEndTime = 2.0f;
    Vector3 startPos, destPos;

    float timer;

    float vx;
    float vy;
    float vz;

    bool shoot = false;

    void OnEnable() {
        timer = 0f;
        thisTr.localPosition = Vector3.zero;
        thisTr.localEulerAngles = Vector3.zero;
        startPos = thisTr.position;
        destPos = moveEndPos.position;
        vx = (destPos.x-startPos.x) * xpw[0];
        // vx scales the horizontal gap by xpw[0]. vy is half of the height gap plus ypw; for
        // example, a rise of 5 with ypw 15 gives 10.
        vy = (((destPos.y - startPos.y) + (ypw * 1f)) / 2f);
        shoot = false;
        Invoke("ShootStart", 0.05f);
    }

    void ShootStart() {
        shoot = true;
    }

    void FixedUpdate() {
        if (!shoot) {
            return;
        }
        // timer runs xpwTime times faster than real time, and the 4.9 t² term is the gravity drop.
        // Reaching xEndTime calls OnEnable, which resets the position and relaunches after 0.05
        // seconds.
        timer += Time.deltaTime * xpwTime;
        float xPos = startPos.x + (vx * timer);
        float yPos = startPos.y + (vy * timer) - ((4.9f * timer) * (timer));
        float zPos = startPos.z + (vz * timer);
        thisTr.position = new Vector3(xPos, yPos, zPos);
        thisTr.Rotate(0, 0, -2f);
        if (timer >= xEndTime) {
            shoot = false;
            OnEnable();
        }
    }
}
