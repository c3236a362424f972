// Stand-in for Unity Standard Assets' PauseMenu and the ImageEffects namespace.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The menu is the object this sits on.
public class PauseMenu : MonoBehaviour
{
    public void MenuOff() { gameObject.SetActive(false); }
}

namespace UnityStandardAssets.ImageEffects
{
}
