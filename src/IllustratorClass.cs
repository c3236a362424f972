/*
 * Copies the collection flags stored under userData6 in the saved userAllData string into
 * GameDatabase, one entry for each index from 0 to 151.
 */
using UnityEngine;
using Boomlagoon.JSON;

using System;
using UnityEngine.UI;

public static class IllustratorClass
{
	public static int[] f100_dKey = {35,36,37,38,39,40,41,42,43,59,  60,61,62,63,64,65,66,67,68,69,  70,71,72,73,74,75,76,77,78,79,  80,81,82,83,84,85,86};
	public static int[] f200_dKey = {50,51,52,53,54,55,56,57,58,87,  88,89,90,91,92,93,94,95,96,97,  98,99,100,101,102,103,104,105,106,107,108,  109,110,111,112,113,114};
	public static int[] fEver5_dKey = {115,116,117,118,119,120,121,122,123,124,  125,126,127,128,129,130,131,132,133,134,  135,136,137,138,139,140,141,142,143,144,  145,146,147,148,149,150,151};
    
	public static void IllustState(){
        // Runs only when the saved string is not empty. Each data key that is present is parsed as
        // an int and written back as its string, and each missing key is written as 0, so all 152
        // indices end up set.
        if (EncryptedPlayerPrefs.GetString("userAllData") != String.Empty)
        {
            JSONObject obj_userData6 = JSONObject.Parse(EncryptedPlayerPrefs.GetString("userAllData")).GetObject("userData6").GetObject("value");
            for (int i = 0; i < 152; i++)
            {
                string key = "data" + i;
                if (obj_userData6.ContainsKey(key))
                {
                    int userData = int.Parse(obj_userData6["data" + i].Str);
                    GameDatabase.GetInstance().DictionarySetData("userData6", i, userData.ToString());
                }else
                {
                    GameDatabase.GetInstance().DictionarySetData("userData6", i, "0");
                }
            }
        }
	}
}
