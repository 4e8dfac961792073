using System;
using QuataVik.EVVOVEX.Common.Language.Extensions;

namespace QuataVik.PrintTemplates.Text;

/// <summary>
/// The single-byte Armenian encoding, one byte per char, through the Armenian tables of
/// LanguageExtantions. With throwOnInvalid a char that has no Armenian byte throws instead of
/// keeping only its low byte.
/// </summary>
internal sealed class ARMSCII8Encoding(bool throwOnInvalid = false) : System.Text.Encoding
{
    public override int GetByteCount(char[] chars, int index, int count) => count;

    public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
    {
        var text = new string(chars, charIndex, charCount);
        if (throwOnInvalid && !text.CanBeConvertedToArmenianANSI(out var invalidChar))
        {
            throw new ArgumentException($"'{invalidChar}' has no ARMSCII8 byte.", nameof(chars));
        }
        text.ToArmenianANSIByteArray().CopyTo(bytes, byteIndex);
        return charCount;
    }

    public override int GetCharCount(byte[] bytes, int index, int count) => count;

    public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
    {
        for (var i = 0; i < byteCount; i++)
        {
            chars[charIndex + i] = ((char)bytes[byteIndex + i]).ToArmenianUnicode();
        }
        return byteCount;
    }

    public override int GetMaxByteCount(int charCount) => charCount;

    public override int GetMaxCharCount(int byteCount) => byteCount;
}
