using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// The illustration a reward button belongs to (IllustTapGetReliceReward.ill_Info); nothing reads it.
public class IllustrationInfo : MonoBehaviour
{
}
