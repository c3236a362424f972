// Stand-in for NGUI's UIButton and EventDelegate: a click runs the button's onClick list, each entry
// a public method of a script, by name.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick()
    {
        if (enabled)
            foreach (EventDelegate d in onClick)
                d.target.GetType().GetMethod(d.methodName).Invoke(d.target, null);
    }
}

public class EventDelegate
{
    public MonoBehaviour target;
    public string methodName;

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }
}
