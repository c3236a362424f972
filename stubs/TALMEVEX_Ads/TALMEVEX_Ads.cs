// Stand-in for the TALMEVEX_Ads namespace the scripts import.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TALMEVEX_Ads
{
}
