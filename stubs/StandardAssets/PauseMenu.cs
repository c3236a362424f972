// Stand-in for Unity Standard Assets' PauseMenu and the ImageEffects namespace.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    public void MenuOff() { throw new System.NotImplementedException(); }
}

namespace UnityStandardAssets.ImageEffects
{
}
