// Stand-in for the UnityNativeDialog plugin's DialogManager: holds the native dialog's button labels.
using UnityEngine;

public class DialogManager : MonoBehaviour
{
    static DialogManager instance;

    public static DialogManager Instance
    {
        get
        {
            if (instance == null || !instance)
            {
                instance = Object.FindObjectOfType<DialogManager>();
                if (instance == null) { instance = new GameObject("DialogManager").AddComponent<DialogManager>(); }
            }
            return instance;
        }
    }

    string decideLabel, cancelLabel, closeLabel;

    /// <summary>
    /// Only stores the labels; the plugin passes them to the native dialog.
    /// </summary>
    public void SetLabel(string decide, string cancel, string close)
    {
        decideLabel = decide;
        cancelLabel = cancel;
        closeLabel = close;
    }
}
