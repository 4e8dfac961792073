/*
 * Encrypts and decrypts strings with AES and hashes them with PBKDF2. The obsolete pair derives
 * both the AES key and the IV from a passphrase with PBKDF2-SHA1 and streams UTF-16 bytes through
 * a CryptoStream. The current pair uses AES-GCM and packs everything into one Base64 string: a
 * 12-byte nonce, a 16-byte tag, then the ciphertext. The public GCM methods create their own
 * AesGcm instances and pass them to the private workers, which rent their scratch buffers from the
 * shared ArrayPool.
 */
using System.Buffers;
using System.Security.Cryptography;
using System.Text;

namespace QuataVik.SME.Common.Helpers;

public static class EncryptHelper
{
    private const string _defaultKey = "DEFAULT_KEY_PLACEHOLDER";
    /// <summary>
    /// The GCM tag length in bytes; the obsolete methods also use it as the IV length.
    /// </summary>
    private const int _tagSize = 16;
    private static readonly byte[] _defaultKeyGCM = Encoding.UTF8.GetBytes("REPLACE_WITH_32_BYTE_GCM_KEY____");

    [Obsolete("Use Encrypt")]
    public static string EncryptOld(string plainText, string? key = null)
    {
        var plainTextArr = Encoding.Unicode.GetBytes(plainText);
        using (var aes = Aes.Create())
        {
            var salt = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");
            var pdd2 = new Rfc2898DeriveBytes(key ?? _defaultKey, salt,
                1000, HashAlgorithmName.SHA1);
            // Key and IV come from one derivation stream in sequence, the first 32 bytes and then
            // the next 16, so DecryptOld must call GetBytes in the same order to reproduce them.
            aes.Key = pdd2.GetBytes(32);
            aes.IV = pdd2.GetBytes(_tagSize);
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(plainTextArr, 0, plainTextArr.Length);
                    // Closing the CryptoStream writes the final padded block, which has to happen
                    // before ms.ToArray reads the result.
                    cs.Close();
                }

                plainText = Convert.ToBase64String(ms.ToArray());
            }
        }

        return plainText;
    }

    [Obsolete("Use Decrypt")]
    public static string DecryptOld(string cipherText, string? key = null)
    {
        var cipherTextArr = Convert.FromBase64String(cipherText);
        using (var aes = Aes.Create())
        {
            var salt = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");
            var pdd2 = new Rfc2898DeriveBytes(key ?? _defaultKey, salt,
                1000, HashAlgorithmName.SHA1);
            aes.Key = pdd2.GetBytes(32);
            aes.IV = pdd2.GetBytes(_tagSize);
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(cipherTextArr, 0, cipherTextArr.Length);
                    cs.Close();
                }

                // Decodes as UTF-16 to match the Encoding.Unicode bytes that EncryptOld encrypted.
                cipherText = Encoding.Unicode.GetString(ms.ToArray());
            }
        }

        return cipherText;
    }

    public static string Encrypt(this string plainText, byte[]? key = null)
    {
        ulong counter = 0;
        using var aes = new AesGcm(key ?? _defaultKeyGCM, _tagSize);

        // The nonce's first eight bytes come from the incremented counter and its last four are
        // random.
        var ctr = BitConverter.GetBytes(Interlocked.Increment(ref counter));
        var nonce = new byte[12];
        Buffer.BlockCopy(ctr, 0, nonce, 0, Math.Min(8, ctr.Length));
        RandomNumberGenerator.Fill(nonce.AsSpan(8));

        return Encrypt(aes, nonce, plainText);
    }

    public static string Decrypt(this string cipherText, byte[]? key = null)
    {
        using var aes = new AesGcm(key ?? _defaultKeyGCM, _tagSize);

        return Decrypt(aes, cipherText);
    }

    private static string Encrypt(AesGcm aes, byte[] nonce12, string plainText)
    {
        var pt = Encoding.UTF8.GetBytes(plainText);
        var len = pt.Length;

        var tagPool = ArrayPool<byte>.Shared.Rent(_tagSize);
        var ctPool = ArrayPool<byte>.Shared.Rent(len);

        try
        {
            // Rented arrays may be longer than requested, so every span is cut to the exact
            // length; the ciphertext has the same length as the UTF-8 plaintext.
            aes.Encrypt(nonce12.AsSpan(0, 12), pt.AsSpan(0, len), ctPool.AsSpan(0, len), tagPool.AsSpan(0, _tagSize));

            // With the layout nonce, tag, ciphertext, a 5-byte plaintext yields 12 + 16 + 5 = 33
            // bytes before Base64.
            var outBuf = new byte[12 + _tagSize + len];
            Buffer.BlockCopy(nonce12, 0, outBuf, 0, 12);
            Buffer.BlockCopy(tagPool, 0, outBuf, 12, _tagSize);
            Buffer.BlockCopy(ctPool, 0, outBuf, 12 + _tagSize, len);

            return Convert.ToBase64String(outBuf);
        }
        finally
        {
            ArrayPool<byte>.Shared.Return(tagPool);
            ArrayPool<byte>.Shared.Return(ctPool);
        }
    }

    private static string Decrypt(AesGcm aes, string cipherText)
    {
        var inBuf = Convert.FromBase64String(cipherText);

        // The ciphertext length is what remains after the 28-byte header; an input shorter than 28
        // bytes makes it negative, and ArrayPool.Rent then throws.
        var ctLen = inBuf.Length - 12 - _tagSize;
        byte[] nonce = new byte[12];
        byte[] tag = new byte[_tagSize];


        Buffer.BlockCopy(inBuf, 0, nonce, 0, 12);
        Buffer.BlockCopy(inBuf, 12, tag, 0, _tagSize);

        var ctPool = ArrayPool<byte>.Shared.Rent(ctLen);
        var ptPool = ArrayPool<byte>.Shared.Rent(ctLen);
        try
        {
            Buffer.BlockCopy(inBuf, 12 + _tagSize, ctPool, 0, ctLen);
            // AesGcm.Decrypt checks the tag and throws a CryptographicException when the key,
            // nonce, tag and ciphertext do not match, so no plaintext is returned in that case.
            aes.Decrypt(nonce.AsSpan(0, 12), ctPool.AsSpan(0, ctLen), tag.AsSpan(0, _tagSize), ptPool.AsSpan(0, ctLen));

            return Encoding.UTF8.GetString(ptPool, 0, ctLen);
        }
        finally
        {
            ArrayPool<byte>.Shared.Return(ctPool);
            ArrayPool<byte>.Shared.Return(ptPool);
        }
    }


    public static List<string> EncryptParallel(List<string> inputs, byte[]? key = null)
    {
        var outputs = new string[inputs.Count];
        var counter = 0ul;

        // Each index writes only its own output slot, so the results keep the input order.
        Parallel.For(0, inputs.Count, new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount },
            i =>
            {
                // Each iteration creates its own AesGcm instance, so no instance is shared across
                // threads.
                using var aes = new AesGcm(key ?? _defaultKeyGCM, _tagSize);

                // Interlocked keeps the shared counter's increments distinct across threads, so
                // each nonce in one call gets its own counter prefix.
                var ctr = BitConverter.GetBytes(Interlocked.Increment(ref counter));
                var nonce = new byte[12];
                Buffer.BlockCopy(ctr, 0, nonce, 0, Math.Min(8, ctr.Length));
                RandomNumberGenerator.Fill(nonce.AsSpan(8));

                outputs[i] = Encrypt(aes, nonce, inputs[i]);
            });

        return outputs.ToList();
    }

    public static List<string> DecryptParallel(List<string> cipherTexts, byte[]? key = null)
    {
        var outputs = new string[cipherTexts.Count];

        Parallel.For(0, cipherTexts.Count, new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount },
            i =>
            {
                using var aes = new AesGcm(key ?? _defaultKeyGCM, _tagSize);

                outputs[i] = Decrypt(aes, cipherTexts[i]);
            });

        return outputs.ToList();
    }

    public static byte[] GenerateHash(string plainText)
    {
        var salt = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");
        // A fixed salt with 10,000 SHA-512 iterations makes the 64-byte result deterministic, so
        // equal inputs give equal hashes that can be compared.
        var hash = Rfc2898DeriveBytes.Pbkdf2(plainText, salt, 10000, HashAlgorithmName.SHA512, 64);
        return hash;
    }

    public static string GenerateHashedString(string plainText)
    {
        var hash = GenerateHash(plainText);
        // Convert.ToHexString turns the 64 bytes into 128 uppercase hex characters.
        return Convert.ToHexString(hash);
    }
}
