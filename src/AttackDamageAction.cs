using System.Collections;
using UnityEngine;

// A damage number: shown at double size, it shrinks back over half a second and hides.
public class AttackDamageAction : MonoBehaviour
{
    // type 0, the plain pop, is the only one the callers use. A number still popping restarts.
    public void DamageTweenScale(int type)
    {
        NGUITools.SetActive(gameObject, false);
        NGUITools.SetActive(gameObject, true);
        StartCoroutine(Pop());
    }

    IEnumerator Pop()
    {
        for (float t = 0f; t < 0.5f; t += Time.deltaTime)
        {
            transform.localScale = Vector3.one * (2f - t * 2f);
            yield return null;
        }
        transform.localScale = Vector3.one;
        NGUITools.SetActive(gameObject, false);
    }
}
