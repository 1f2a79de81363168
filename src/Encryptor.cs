using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encrypts the save file: AES with the key's UTF-8 bytes (32 characters, so AES-256), ECB mode and
/// PKCS7 padding as Util.Encrypt. Bytes not encrypted with the key throw CryptographicException.
/// </summary>
public static class Encryptor
{
    public static byte[] Encrypt(byte[] data, string key)
    {
        return Create(key).CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
    }

    public static byte[] Decrypt(byte[] data, string key)
    {
        return Create(key).CreateDecryptor().TransformFinalBlock(data, 0, data.Length);
    }

    static Aes Create(string key)
    {
        Aes aes = Aes.Create();
        aes.Key = Encoding.UTF8.GetBytes(key);
        aes.Mode = CipherMode.ECB;
        aes.Padding = PaddingMode.PKCS7;
        return aes;
    }
}
