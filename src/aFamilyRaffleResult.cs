using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// The raffle result popup: one label per pick, in order (the rest empty), with the member's
// name, "New"/"Old" and the ever level reached when it went up.
public class aFamilyRaffleResult : MonoBehaviour
{
    public void SetData(List<object[]> rafResult)
    {
        UILabel[] rows = gameObject.GetComponentsInChildren<UILabel>();
        for (int i = 0; i < rows.Length; i++)
        {
            object[] r = i < rafResult.Count ? rafResult[i] : null;
            rows[i].text = r == null ? string.Empty : FamilyClass.FamilyInfo((int)r[0])["f_name"].Str + " " + r[1] + ((string)r[2] == "ever_up_ok" ? " ★" + r[3] : "");
        }
    }
}
