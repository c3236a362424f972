// Stand-in for the community EncryptedPlayerPrefs script: PlayerPrefs whose values are stored
// AES-encrypted with a key made from `keys`.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class EncryptedPlayerPrefs
{
    public static string[] keys;

    public static string Md5(string strToEncrypt)
    {
        return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(strToEncrypt))).ToLowerInvariant();
    }

    static Aes Cipher()
    {
        Aes aes = Aes.Create();
        aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(string.Join("\n", keys ?? new string[0])));
        return aes;
    }

    /// <summary>
    /// "" when the key is missing or its value does not decrypt with the current keys.
    /// </summary>
    public static string GetString(string key)
    {
        string stored = PlayerPrefs.GetString(key);
        if (stored == string.Empty) { return string.Empty; }
        try
        {
            byte[] data = Convert.FromBase64String(stored);
            using (Aes aes = Cipher())
            {
                return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
            }
        }
        catch (Exception e) when (e is FormatException || e is CryptographicException || e is ArgumentException)
        {
            return string.Empty;
        }
    }

    public static void SetString(string key, string value)
    {
        using (Aes aes = Cipher())
        {
            byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), aes.IV);
            byte[] data = new byte[16 + cipher.Length];
            aes.IV.CopyTo(data, 0);
            cipher.CopyTo(data, 16);
            PlayerPrefs.SetString(key, Convert.ToBase64String(data));
        }
    }

    public static int GetInt(string key)
    {
        int value;
        return int.TryParse(GetString(key), out value) ? value : 0;
    }

    public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
    public static void DeleteKey(string key) { PlayerPrefs.DeleteKey(key); }
}
