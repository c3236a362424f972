// Stand-in for the NGUI recycling scroll-list add-on.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIDraggablePanel2 : MonoBehaviour
{
    public void Init(int count, Action<UIListItem, int> onItem) { throw new System.NotImplementedException(); }
    public void ResetPosition() { throw new System.NotImplementedException(); }
    public void UpdateCurrentPosition() { throw new System.NotImplementedException(); }
}

public class UIListItem
{
    public GameObject Target;
}

public class cUIScrollListBase : MonoBehaviour
{
}
