using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// The family on the field: GameManager.mFamilyMng holds one FamilyMng per filled slot, in slot order.
public class aFamilyCharacterMng
{
    public void FieldFamilySetting()
    {
        FamilyClass.SettingSlot();
        GameManager.mFamilyMng.Clear();
        foreach (int[] slot in FamilyClass.SetList())
        {
            GameManager.mFamilyMng.Add(new FamilyMng(slot));
        }
    }
}
