// Stand-in for the NGUI recycling scroll-list add-on.
using System;
using System.Collections.Generic;
using UnityEngine;

// Init makes one row per index from the row template (the panel's first child carrying a
// cUIScrollListBase, kept inactive) and hands each row to the callback. Nothing scrolls in the
// stand-in, so the position calls have nothing to move.
public class UIDraggablePanel2 : MonoBehaviour
{
    GameObject template;
    readonly List<GameObject> rows = new List<GameObject>();

    public void Init(int count, Action<UIListItem, int> onItem)
    {
        if (template == null)
            foreach (Transform child in transform.kids)
                if (child.GetComponent<cUIScrollListBase>() != null)
                {
                    template = child.gameObject;
                    break;
                }
        template.SetActive(false);
        foreach (GameObject row in rows)
            DestroyImmediate(row);
        rows.Clear();
        for (int i = 0; i < count; i++)
        {
            GameObject row = Instantiate(template);
            row.transform.parent = transform;
            row.transform.localPosition = template.transform.localPosition;
            row.SetActive(true);
            rows.Add(row);
            UIListItem item = new UIListItem();
            item.Target = row;
            onItem(item, i);
        }
    }

    public void ResetPosition() { }
    public void UpdateCurrentPosition() { }
}

public class UIListItem
{
    public GameObject Target;
}

public class cUIScrollListBase : MonoBehaviour
{
}
