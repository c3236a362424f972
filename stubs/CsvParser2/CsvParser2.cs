// Stand-in for the CsvParser2 CSV parser.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class CsvParser2
{
    public static string[][] Parse(string input) { throw new System.NotImplementedException(); }
}
