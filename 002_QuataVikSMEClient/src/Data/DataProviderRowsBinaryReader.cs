/*
 * Walks a byte buffer of tagged values one at a time, like a forward-only data reader: each value
 * is a one-byte type tag followed by a payload whose size the tag fixes or a length prefix gives.
 * Read skips the current value's payload, decodes the next tag into CurrentValueType and returns
 * false at end of data. The Get methods decode the payload at the current position without moving.
 * Callers check CurrentValueType before calling a getter, because null markers and mismatched tags
 * make most getters throw. NextPart swaps in a new buffer and restarts at its first value.
 */
using QuataVik.SME.Common.Models;
using System.Globalization;
using System.Text;

namespace QuataVik.SME.Client.Data;

public sealed class DataProviderRowsBinaryReader
{
    /// <summary>
    /// Buffer being read; NextPart replaces it wholesale, so the reader never looks across two
    /// buffers.
    /// </summary>
    private byte[] _data;
    private readonly bool _encodeResultUnicode;
    /// <summary>
    /// Offset of the current value's tag byte, or -1 before the first Read of a buffer, which tells
    /// Read to start at offset 0 instead of skipping.
    /// </summary>
    private int _position;
    /// <summary>
    /// Type decoded from the tag at _position; it also tells Read how many bytes to skip.
    /// </summary>
    private EncodedSupportedType _currentValueType;
    /// <summary>
    /// Windows-1252 code page, used for ANSI strings and for decimal text.
    /// </summary>
    private readonly Encoding _encoding1252;
    /// <summary>
    /// Delimiter between items inside a ListOfString payload.
    /// </summary>
    private static readonly string[] _separator = ["::"];
    /// <summary>
    /// Calls Read at once, so after construction the first value is already current and its type
    /// can be inspected.
    /// </summary>
    internal DataProviderRowsBinaryReader(byte[] data, bool encodeResultUnicode)
    {
        _data = data;
        _encodeResultUnicode = encodeResultUnicode;
        _position = -1;
        _encoding1252 = CodePagesEncodingProvider.Instance.GetEncoding(1252);
        Read();
    }

    /// <summary>
    /// Same reset as the constructor, applied to the next chunk of data.
    /// </summary>
    internal void NextPart(byte[] part)
    {
        _data = part;
        _position = -1;
        Read();
    }

    /// <summary>
    /// Works in two steps: skip the current value using its size rule, then decode the tag at the
    /// new offset. Returns false once the offset runs past the buffer or the tag is 0 or unknown;
    /// calling Read again then leaves the position where it is, since EndOfData has no skip rule.
    /// </summary>
    public bool Read()
    {
        if (_position != -1)
        {
            switch (_currentValueType)
            {
                // Marker-only values: the tag itself carries the value, so only the tag byte is
                // skipped.
                case EncodedSupportedType.StringNull:
                case EncodedSupportedType.EmptyString:
                case EncodedSupportedType.DateTimeNull:
                case EncodedSupportedType.DateOnlyNull:
                case EncodedSupportedType.DecimalNull:
                case EncodedSupportedType.DecimalZero:
                case EncodedSupportedType.BooleanTrue:
                case EncodedSupportedType.BooleanFalse:
                case EncodedSupportedType.BooleanNull:
                case EncodedSupportedType.IntegerNull:
                case EncodedSupportedType.ShortNull:
                case EncodedSupportedType.ByteNull:
                case EncodedSupportedType.LongNull:
                case EncodedSupportedType.DoubleNull:
                case EncodedSupportedType.FloatNull:
                case EncodedSupportedType.GUIDNull:
                case EncodedSupportedType.ByteArrayNull:
                    _position += 1;
                    break;
                // One-byte length after the tag, then that many bytes: a decimal stored as the
                // four characters 12.5 takes 4 + 2 = 6 bytes.
                case EncodedSupportedType.ANSIStringShort:
                case EncodedSupportedType.UnicodeStringShort:
                case EncodedSupportedType.Decimal:
                    byte len1 = _data[_position + 1];
                    _position += len1 + 2;
                    break;
                // Two-byte length after the tag, so the step is length + 3, allowing payloads up
                // to 65535 bytes.
                case EncodedSupportedType.ANSIStringLong:
                case EncodedSupportedType.UnicodeStringLong:
                    ushort len2 = BitConverter.ToUInt16(_data, _position + 1);
                    _position += len2 + 3;
                    break;
                // The length comes from the two bytes after the tag, but the text starts at offset
                // 5 (see GetListOfString), so the step is length + 5.
                case EncodedSupportedType.ListOfString:
                    ushort len4 = BitConverter.ToUInt16(_data, _position + 1);
                    _position += len4 + 5;
                    break;
                // Four payload bytes: year (2), month and day for dates, or a 4-byte int or float.
                case EncodedSupportedType.Date:
                case EncodedSupportedType.DateOnly:
                case EncodedSupportedType.Integer:
                case EncodedSupportedType.Float:
                    _position += 5;
                    break;
                case EncodedSupportedType.Short:
                    _position += 3;
                    break;
                case EncodedSupportedType.Byte:
                    _position += 2;
                    break;
                // Eight payload bytes plus the tag.
                case EncodedSupportedType.Long:
                case EncodedSupportedType.Double:
                    _position += 9;
                    break;
                // Year (2), month, day, hour, minute and second: 7 bytes plus the tag.
                case EncodedSupportedType.DateTime:
                    _position += 8;
                    break;
                case EncodedSupportedType.GUID:
                    _position += 17;
                    break;
                // Four-byte length prefix, so a 10-byte array takes 10 + 5 = 15 bytes.
                case EncodedSupportedType.ByteArray:
                    int len3 = BitConverter.ToInt32(_data, _position + 1);
                    _position += len3 + 5;
                    break;
            }
        }
        else
        {
            _position = 0;
        }
        // Running past the buffer ends reading even without a 0 tag.
        if (_position >= _data.Length)
        {
            _currentValueType = EncodedSupportedType.EndOfData;
        }
        else
        {
            // Tag byte 0 and any byte not listed here both map to EndOfData, so an unrecognised
            // tag ends reading instead of throwing.
            _currentValueType = _data[_position] switch
            {
                0 => EncodedSupportedType.EndOfData,
                1 => EncodedSupportedType.StringNull,
                2 => EncodedSupportedType.EmptyString,
                3 => EncodedSupportedType.ANSIStringShort,
                4 => EncodedSupportedType.ANSIStringLong,
                5 => EncodedSupportedType.UnicodeStringShort,
                6 => EncodedSupportedType.UnicodeStringLong,
                10 => EncodedSupportedType.Date,
                11 => EncodedSupportedType.DateTime,
                12 => EncodedSupportedType.DateTimeNull,
                13 => EncodedSupportedType.DateOnly,
                14 => EncodedSupportedType.DateOnlyNull,
                20 => EncodedSupportedType.Decimal,
                21 => EncodedSupportedType.DecimalNull,
                22 => EncodedSupportedType.DecimalZero,
                23 => EncodedSupportedType.BooleanTrue,
                24 => EncodedSupportedType.BooleanFalse,
                25 => EncodedSupportedType.BooleanNull,
                30 => EncodedSupportedType.Integer,
                31 => EncodedSupportedType.IntegerNull,
                32 => EncodedSupportedType.Short,
                33 => EncodedSupportedType.ShortNull,
                34 => EncodedSupportedType.Byte,
                35 => EncodedSupportedType.ByteNull,
                36 => EncodedSupportedType.Long,
                37 => EncodedSupportedType.LongNull,
                40 => EncodedSupportedType.Double,
                41 => EncodedSupportedType.DoubleNull,
                42 => EncodedSupportedType.Float,
                43 => EncodedSupportedType.FloatNull,
                44 => EncodedSupportedType.GUID,
                45 => EncodedSupportedType.GUIDNull,
                46 => EncodedSupportedType.ByteArray,
                47 => EncodedSupportedType.ByteArrayNull,
                50 => EncodedSupportedType.ListOfString,
                _ => EncodedSupportedType.EndOfData
            };
        }
        return _currentValueType != EncodedSupportedType.EndOfData;
    }

    public EncodedSupportedType CurrentValueType => _currentValueType;

    /// <summary>
    /// StringNull yields null and EmptyString yields an empty string without reading any payload.
    /// The short and long forms differ only in a one- or two-byte length; ANSI forms decode with
    /// Windows-1252 and Unicode forms with UTF-8. Any other tag throws.
    /// </summary>
    public string GetString()
    {
        switch (_currentValueType)
        {
            case EncodedSupportedType.StringNull:
                return null;
            case EncodedSupportedType.EmptyString:
                return string.Empty;
            case EncodedSupportedType.ANSIStringShort:
                {
                    int ln1 = (int)_data[_position + 1];
                    string s4 = _encoding1252.GetString(_data, _position + 2, ln1);
                    return s4;
                }
            case EncodedSupportedType.ANSIStringLong:
                {
                    ushort ln2 = BitConverter.ToUInt16(_data, _position + 1);
                    string s5 = _encoding1252.GetString(_data, _position + 3, ln2);
                    return s5;
                }
            case EncodedSupportedType.UnicodeStringShort:
                {
                    int ln3 = (int)_data[_position + 1];
                    string s6 = Encoding.UTF8.GetString(_data, _position + 2, ln3);
                    return s6;
                }
            case EncodedSupportedType.UnicodeStringLong:
                {
                    int ln4 = BitConverter.ToUInt16(_data, _position + 1);
                    string s7 = Encoding.UTF8.GetString(_data, _position + 3, ln4);
                    return s7;
                }
        }
        throw new InvalidOperationException("Value not string");
    }
    /// <summary>
    /// A Date tag gives midnight of that day; a DateTime tag adds hours, minutes and seconds, with
    /// no fractional seconds. DateTimeNull is not handled and throws, and so do invalid parts
    /// through the DateTime constructor.
    /// </summary>
    public DateTime GetDateTime()
    {
        switch (_currentValueType)
        {
            case EncodedSupportedType.Date:
                {
                    int y1 = BitConverter.ToInt16(_data, _position + 1);
                    int m1 = _data[_position + 3];
                    int d1 = _data[_position + 4];
                    DateTime dt1 = new DateTime(y1, m1, d1);
                    return dt1;
                }
            case EncodedSupportedType.DateTime:
                {
                    int y2 = BitConverter.ToInt16(_data, _position + 1);
                    int m2 = _data[_position + 3];
                    int d2 = _data[_position + 4];
                    int h = _data[_position + 5];
                    int mi = _data[_position + 6];
                    int s = _data[_position + 7];
                    DateTime dt2 = new DateTime(y2, m2, d2, h, mi, s);
                    return dt2;
                }
            default: throw new InvalidOperationException("Value not date");
        }
    }

    /// <summary>
    /// Same year, month and day layout as Date; DateOnlyNull throws.
    /// </summary>
    public DateOnly GetDateOnly()
    {
        switch (_currentValueType)
        {
            case EncodedSupportedType.DateOnly:
                {
                    int y1 = BitConverter.ToInt16(_data, _position + 1);
                    int m1 = _data[_position + 3];
                    int d1 = _data[_position + 4];
                    DateOnly dt1 = new DateOnly(y1, m1, d1);
                    return dt1;
                }
            default: throw new InvalidOperationException("Value not date");
        }
    }


    /// <summary>
    /// The decimal travels as invariant-culture text, so 12.5 is parsed the same whatever the
    /// machine culture. DecimalZero needs no payload, and DecimalNull throws.
    /// </summary>
    public decimal GetDecimal()
    {
        switch (_currentValueType)
        {
            case EncodedSupportedType.DecimalZero:
                return decimal.Zero;
            case EncodedSupportedType.Decimal:
                {
                    int len = _data[_position + 1];
                    decimal d = decimal.Parse(_encoding1252.GetString(_data, _position + 2, len),
                        CultureInfo.InvariantCulture);
                    return d;
                }
        }
        throw new InvalidOperationException("Value not decimal");
    }
    /// <summary>
    /// BooleanNull is not handled and throws, so callers test for it first.
    /// </summary>
    public bool GetBoolean()
    {
        switch (_currentValueType)
        {
            case EncodedSupportedType.BooleanTrue:
                return true;
            case EncodedSupportedType.BooleanFalse:
                return false;
        }
        throw new InvalidOperationException("Value not boolean");
    }
    /// <summary>
    /// This and the following fixed-width getters read from the byte after the tag with
    /// BitConverter, which follows the machine's byte order; the matching null tags throw.
    /// </summary>
    public int GetInteger()
    {
        switch (_currentValueType)
        {
            case EncodedSupportedType.Integer:
                {
                    int d = BitConverter.ToInt32(_data, _position + 1);
                    return d;
                }
        }
        throw new InvalidOperationException("ValueNotInteger");
    }
    public short GetShort()
    {
        switch (_currentValueType)
        {
            case EncodedSupportedType.Short:
                {
                    short d = BitConverter.ToInt16(_data, _position + 1);
                    return d;
                }
        }
        throw new InvalidOperationException("Current value not short.");
    }
    public byte GetByte()
    {
        switch (_currentValueType)
        {
            case EncodedSupportedType.Byte:
                {
                    return _data[_position + 1];
                }
        }
        throw new InvalidOperationException("ValueNotByte");
    }
    public long GetLong()
    {
        switch (_currentValueType)
        {
            case EncodedSupportedType.Long:
                {
                    long d = BitConverter.ToInt64(_data, _position + 1);
                    return d;
                }
        }
        throw new InvalidOperationException("ValueNotLong");
    }
    public double GetDouble()
    {
        switch (_currentValueType)
        {
            case EncodedSupportedType.Double:
                {
                    double d = BitConverter.ToDouble(_data, _position + 1);
                    return d;
                }
        }
        throw new InvalidOperationException("ValueNotDouble");
    }
    public float GetFloat()
    {
        switch (_currentValueType)
        {
            case EncodedSupportedType.Float:
                {
                    float d = BitConverter.ToSingle(_data, _position + 1);
                    return d;
                }
        }
        throw new InvalidOperationException("ValueNotFloat");
    }
    /// <summary>
    /// Copies the 16 payload bytes and builds the Guid from them in the byte-array layout the Guid
    /// constructor expects.
    /// </summary>
    public Guid GetGuid()
    {
        switch (_currentValueType)
        {
            case EncodedSupportedType.GUID:
                {
                    byte[] b = new byte[16];
                    Array.Copy(_data, _position + 1, b, 0, 16);
                    Guid g = new Guid(b);
                    return g;
                }
        }
        throw new InvalidOperationException("ValueNotGuid");
    }
    /// <summary>
    /// Unlike the other fixed-width getters, this one returns null for its null marker. The array
    /// is a fresh copy of the payload, not a view into the buffer.
    /// </summary>
    public byte[]? GetByteArray()
    {
        switch (_currentValueType)
        {
            case EncodedSupportedType.ByteArray:
                {
                    int len = BitConverter.ToInt32(_data, _position + 1);
                    byte[] b = new byte[len];
                    Array.Copy(_data, _position + 5, b, 0, len);
                    return b;
                }
            case EncodedSupportedType.ByteArrayNull:
                {
                    return null;
                }
        }
        throw new InvalidOperationException("ValueNotByteArray");
    }
    /// <summary>
    /// Decodes the UTF-8 text that starts five bytes after the tag and splits it on "::", keeping
    /// empty entries: a::::b gives a, an empty string and b, and an empty payload gives one empty
    /// string.
    /// </summary>
    public string[] GetListOfString()
    {
        switch (_currentValueType)
        {
            case EncodedSupportedType.ListOfString:
                {
                    int len = BitConverter.ToUInt16(_data, _position + 1);
                    string str = Encoding.UTF8.GetString(_data, _position + 5, len);
                    return str.Split(_separator, StringSplitOptions.None);
                }
        }
        throw new InvalidOperationException("ValueNotListOfString");
    }
}
