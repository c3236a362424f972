// Stand-in for the AesEncrypt helper.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AesEncrypt
{
    public static AesEncrypt Instance { get; }
    public byte[] EncryptStringToBytes_Aes(string plainText) { throw new System.NotImplementedException(); }
    public string DecryptStringFromBytes_Aes(byte[] cipherText) { throw new System.NotImplementedException(); }
}
