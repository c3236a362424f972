using UnityEngine;

// The making popup (GameManager.making_popup) and its list.
public class MakingPopup : MonoBehaviour
{
    public MakingInit m_init;
}
