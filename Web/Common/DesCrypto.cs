using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public class DesCrypto
{
    /// <summary>
    /// DES decryption of a Base64 text with an 8-byte key (its bytes also the IV); a text that is no
    /// such cipher gives an empty string, never the text itself.
    /// </summary>
    public string DecryptDES(string text, string key)
    {
        try
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key.Substring(0, 8));
            byte[] input = Convert.FromBase64String(text);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream output = new MemoryStream())
            using (CryptoStream stream = new CryptoStream(output, des.CreateDecryptor(keyBytes, keyBytes), CryptoStreamMode.Write))
            {
                stream.Write(input, 0, input.Length);
                stream.FlushFinalBlock();
                return Encoding.UTF8.GetString(output.ToArray());
            }
        }
        catch (Exception)
        {
            return "";
        }
    }
}
