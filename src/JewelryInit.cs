using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// The jewelry tab: the bag's size (20 places, 5 more per expansion level) is shown on its list.
public class JewelryInit : MonoBehaviour
{
    public GameObject Eff_InvenExpend;
    public bool inOutState;
    [SerializeField] UILabel lab_inven_size;

    public void JewelryListRefresh()
    {
        lab_inven_size.text = (20 + 5 * NetworkManager.Instance.jry_invenLv).ToString();
    }
}
