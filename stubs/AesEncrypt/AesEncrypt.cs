// Stand-in for the AesEncrypt helper: AES with a key and IV made once per run.
using System.Security.Cryptography;
using System.Text;

public class AesEncrypt
{
    static AesEncrypt instance;
    public static AesEncrypt Instance { get { return instance ?? (instance = new AesEncrypt()); } }

    readonly Aes aes = Aes.Create();

    public byte[] EncryptStringToBytes_Aes(string plainText)
    {
        return aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
    }

    public string DecryptStringFromBytes_Aes(byte[] cipherText)
    {
        return Encoding.UTF8.GetString(aes.DecryptCbc(cipherText, aes.IV));
    }
}
