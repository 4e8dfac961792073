/*
 * Encrypts a byte array with AES under a key and IV generated fresh on each call, and returns them
 * Base64-encoded next to the ciphertext. DecryptAsync needs that same ciphertext, key and IV to
 * restore the original bytes.
 */
using System.Security.Cryptography;

namespace QuataVik.OnlineBanking.Common.Utility;

public static class ByteArrayEncryption
{
    public static async Task<(byte[], string, string)> EncryptAsync(byte[] decryptedData)
    {
        using var aes = Aes.Create();
        aes.GenerateKey();
        aes.GenerateIV();

        using var output = new MemoryStream();
        using var cryptoStream = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write);
        await cryptoStream.WriteAsync(decryptedData, 0, decryptedData.Length);
        // FlushFinalBlock writes the last padded block, and reading output before it would lose
        // the end of the ciphertext.
        cryptoStream.FlushFinalBlock();

        var key = Convert.ToBase64String(aes.Key);
        var iv = Convert.ToBase64String(aes.IV);

        return (output.ToArray(), key, iv);
    }
    
    public static async Task<byte[]> DecryptAsync(byte[] encryptedData, string key, string iv)
    {
        using var aes = Aes.Create();
        // The Base64 strings must decode to a key and IV of lengths Aes accepts, or these setters
        // throw.
        aes.Key = Convert.FromBase64String(key);
        aes.IV = Convert.FromBase64String(iv);

        using var input = new MemoryStream(encryptedData);
        using var cryptoStream = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read);
        using var output = new MemoryStream();
        await cryptoStream.CopyToAsync(output);
        return output.ToArray();
    }
}
