/*
 * Wraps System.Text.Encoding with static helpers and adds an ARMSCII8 encoding, which can be
 * chosen by name or by codepage 1067. Instances for ARMSCII8, ISO-8859-1 and Windows-1252 are
 * cached. Conversions take bytes written in one encoding and read them back with another.
 * StringConverter removes control characters from any convertible value before it becomes XML
 * text.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace QuataVik.PrintTemplates.Text;

internal class Encoding
{
    private Encoding()
    {
    }

    public static byte[] Convert(System.Text.Encoding srcEncoding, System.Text.Encoding dstEncoding, byte[] bytes, int index, int count) =>
        System.Text.Encoding.Convert(srcEncoding, dstEncoding, bytes, index, count);

    public static byte[] Convert(System.Text.Encoding srcEncoding, System.Text.Encoding dstEncoding, byte[] bytes) =>
        System.Text.Encoding.Convert(srcEncoding, dstEncoding, bytes);

    /// <summary>
    /// Encodes source with srcEncoding and decodes those bytes with dstEncoding, so the same bytes
    /// are re-read under another code table. A null argument throws, and an empty string returns
    /// empty.
    /// </summary>
    public static string Convert(System.Text.Encoding srcEncoding, System.Text.Encoding dstEncoding, string source)
    {
        if (srcEncoding == null)
            throw new ArgumentNullException("srcEncoding");
        if (dstEncoding == null) throw new ArgumentNullException("dstEncoding");
        if (source == null) throw new ArgumentNullException("source");
        if ((string)source == string.Empty) return string.Empty;
        return dstEncoding.GetString(srcEncoding.GetBytes(source));
    }

    /// <summary>
    /// Does the same round trip for one character, which is passed to GetBytes as a one-element
    /// array.
    /// </summary>
    public static string Convert(System.Text.Encoding srcEncoding, System.Text.Encoding dstEncoding, char source)
    {
        if (srcEncoding == null)
            throw new ArgumentNullException("srcEncoding");
        if (dstEncoding == null) throw new ArgumentNullException("dstEncoding");
        if (source.ToString() == string.Empty) return string.Empty;
        return dstEncoding.GetString(srcEncoding.GetBytes([source]));
    }

    /// <summary>
    /// Matches "ARMSCII8" in any letter case and returns the cached custom instance; other names go
    /// to the framework lookup.
    /// </summary>
    public static System.Text.Encoding GetEncoding(string name) => (string)name.ToUpper() == "ARMSCII8"
        ? ARMSCII8
        : System.Text.Encoding.GetEncoding(name);

    /// <summary>
    /// Codepage 1067 returns the same ARMSCII8 instance, and every other codepage goes to the
    /// framework.
    /// </summary>
    public static System.Text.Encoding GetEncoding(int codepage) =>
        codepage == 1067 ? ARMSCII8 : System.Text.Encoding.GetEncoding(codepage);

    public static System.Text.Encoding ASCII => System.Text.Encoding.ASCII;
    public static System.Text.Encoding BigEndianUnicode => System.Text.Encoding.BigEndianUnicode;
    public static System.Text.Encoding Default => System.Text.Encoding.Default;
    public static System.Text.Encoding Unicode => System.Text.Encoding.Unicode;
    public static System.Text.Encoding UTF7 => System.Text.Encoding.UTF7;
    public static System.Text.Encoding UTF8 => System.Text.Encoding.UTF8;

    private static System.Text.Encoding mARMSCII8Throw;

    /// <summary>
    /// Created on first read and reused afterwards, but built with the constructor argument true,
    /// unlike ARMSCII8.
    /// </summary>
    public static System.Text.Encoding ARMSCII8Throw => mARMSCII8Throw ?? (mARMSCII8Throw = new ARMSCII8Encoding(true));

    private static System.Text.Encoding mARMSCII8;

    public static System.Text.Encoding ARMSCII8 => mARMSCII8 ?? (mARMSCII8 = new ARMSCII8Encoding());

    private static System.Text.Encoding mISO_8859_1;
    private static System.Text.Encoding mWindows1252;

    public static System.Text.Encoding ISO_8859_1 =>
        mISO_8859_1 ?? (mISO_8859_1 = System.Text.Encoding.GetEncoding("ISO-8859-1"));

    public static System.Text.Encoding Windows1252 =>
        mWindows1252 ?? (mWindows1252 = System.Text.Encoding.GetEncoding("Windows-1252"));
}

internal sealed class StringConverter
{
    private StringConverter()
    {
    }

    /// <summary>
    /// Matches characters 0x01-0x08, 0x0B-0x0C, 0x0E-0x1F, 0x7F-0x84 and 0x86-0x9F. Tab, line feed,
    /// carriage return and 0x85 are kept.
    /// </summary>
    private static readonly System.Text.RegularExpressions.Regex RegExpFilter = new Regex(
        "[\\x01-\\x08]|[\\x0B-\\x0C]|[\\x0E-\\x1F]|[\\x7F-\\x84]|[\\x86-\\x9F]");

    /// <summary>
    /// A null reference gives an empty string. Otherwise the value's text has every matched
    /// character removed, so "a", 0x01, "b" becomes "ab".
    /// </summary>
    public static string RemoveXMLRestrictedCharacters<T>(T source) where T : IConvertible =>
        source == null
            ? string.Empty
            : StringConverter.RegExpFilter
                .Replace(Convert.ChangeType(source, typeof(T)).ToString(), "");
}
