using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// The angel finger's purchase (GameManager.ia_expend3): None, the default, until it is bought.
public enum IAState
{
    None,
    Buy,
}
