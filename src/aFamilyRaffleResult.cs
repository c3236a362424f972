using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class aFamilyRaffleResult : MonoBehaviour
{
    public void SetData(List<object[]> rafResult) { throw new System.NotImplementedException(); }
}
