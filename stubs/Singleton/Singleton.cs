// Stand-in for the generic MonoBehaviour Singleton<T> base.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Singleton<T> : MonoBehaviour
{
    public static T GetInstance { get; }
}
