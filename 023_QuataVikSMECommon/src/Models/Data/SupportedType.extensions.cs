/*
 * Translates each SupportedType value into the forms other layers need: an SQLite column
 * declaration, a boxed default value, an ADO.NET DbType, a CLR Type and the coarser
 * DataColumnType. It also maps DataColumnType back to SupportedType. Every method is a stateless
 * switch, so they can be called in any order, and each throws InvalidEnumArgumentException for a
 * value its switch does not list. Nullable and non-nullable kinds have separate cases, so a new
 * SupportedType member needs a case in every method or those calls will throw.
 */
using System;
using System.ComponentModel;
using QuataVik.SME.Common.Data;

namespace QuataVik.SME.Common.Models.Data;

public static class SupportedTypeExtensions
{
    /// <summary>
    /// Returns the SQLite column declaration. Nullable kinds, String and ByteArray get a bare
    /// storage class; the other kinds get that class plus "not null". For example, DateTime yields
    /// "text not null" while DateTimeNullable yields "text".
    /// </summary>
    public static string SQLiteType(this SupportedType supportedType)
    {
        switch (supportedType)
        {
            // String, the date kinds, the DateOnly kinds and the decimal kinds share the text
            // storage class; only the non-nullable date and decimal kinds add "not null".
            case SupportedType.String:
            case SupportedType.DateTimeNullable:
            case SupportedType.DecimalNullable:
            case SupportedType.DateOnlyNullable:
                return "text";
            case SupportedType.DateTime:
            case SupportedType.Decimal:
            case SupportedType.DateOnly:
                return "text not null";
            // ByteArray has no non-nullable counterpart here, so it gets a plain "blob", like
            // GuidNullable.
            case SupportedType.GuidNullable:
            case SupportedType.ByteArray:
                return "blob";
            case SupportedType.Guid:
                return "blob not null";
            // Boolean and every integer width share one integer storage class, so the declaration
            // alone does not tell Long from Byte.
            case SupportedType.Boolean:
            case SupportedType.Integer:
            case SupportedType.Short:
            case SupportedType.Byte:
            case SupportedType.Long:
                return "integer not null";
            case SupportedType.BooleanNullable:
            case SupportedType.IntegerNullable:
            case SupportedType.ShortNullable:
            case SupportedType.ByteNullable:
            case SupportedType.LongNullable:
                return "integer";
            // Double and DoubleNullable are the only kinds mapped to real; the decimal kinds use
            // text.
            case SupportedType.DoubleNullable:
                return "real";
            case SupportedType.Double:
                return "real not null";
            default:
                throw new InvalidEnumArgumentException();
        }
    }

    /// <summary>
    /// Returns a boxed value of exactly the CLR type CastToType gives for each non-nullable kind,
    /// or null for the nullable kinds and ByteArray. The exact type matters when unboxing: Short
    /// returns (short)0, which unboxes as short, whereas a boxed int 0 cast to short would throw
    /// InvalidCastException.
    /// </summary>
    public static object DefaultValue(this SupportedType supportedType)
    {
        switch (supportedType)
        {
            // String defaults to an empty string rather than null, unlike ByteArray, the other
            // reference-type kind.
            case SupportedType.String:
                return string.Empty;
            case SupportedType.ByteArray:
                return null;
            case SupportedType.Decimal:
                return decimal.Zero;
            case SupportedType.DecimalNullable:
                return null;
            // new DateTime(1, 1, 1) is midnight on 1 January of year 1, the same value as
            // DateTime.MinValue.
            case SupportedType.DateTime:
                return new DateTime(1, 1, 1);
            case SupportedType.DateTimeNullable:
                return null;
            case SupportedType.Boolean:
                return false;
            case SupportedType.BooleanNullable:
                return null;
            case SupportedType.Integer:
                return 0;
            case SupportedType.IntegerNullable:
                return null;
            case SupportedType.Short:
                return (short)0;
            case SupportedType.ShortNullable:
                return null;
            case SupportedType.Long:
                return 0L;
            case SupportedType.LongNullable:
                return null;
            case SupportedType.Byte:
                return (byte)0;
            case SupportedType.ByteNullable:
                return null;
            case SupportedType.Guid:
                return Guid.Empty;
            case SupportedType.GuidNullable:
                return null;
            case SupportedType.Double:
                return 0d;
            case SupportedType.DoubleNullable:
                return null;
            // Likewise, new DateOnly(1, 1, 1) equals DateOnly.MinValue.
            case SupportedType.DateOnly:
                return new DateOnly(1, 1, 1);
            case SupportedType.DateOnlyNullable:
                return null;
            default:
                throw new InvalidEnumArgumentException();
        }
    }

    /// <summary>
    /// Returns the ADO.NET DbType; a nullable kind maps to the same DbType as its non-nullable
    /// kind, because DbType carries no nullability.
    /// </summary>
    public static System.Data.DbType DbType(this SupportedType supportedType)
    {
        switch (supportedType)
        {
            case SupportedType.String:
                return System.Data.DbType.String;
            case SupportedType.ByteArray:
                return System.Data.DbType.Binary;
            case SupportedType.Decimal:
                return System.Data.DbType.Decimal;
            case SupportedType.DecimalNullable:
                return System.Data.DbType.Decimal;
            case SupportedType.DateTime:
                return System.Data.DbType.DateTime;
            case SupportedType.DateTimeNullable:
                return System.Data.DbType.DateTime;
            case SupportedType.Boolean:
                return System.Data.DbType.Boolean;
            case SupportedType.BooleanNullable:
                return System.Data.DbType.Boolean;
            case SupportedType.Integer:
                return System.Data.DbType.Int32;
            case SupportedType.IntegerNullable:
                return System.Data.DbType.Int32;
            case SupportedType.Short:
                return System.Data.DbType.Int16;
            case SupportedType.ShortNullable:
                return System.Data.DbType.Int16;
            case SupportedType.Long:
                return System.Data.DbType.Int64;
            case SupportedType.LongNullable:
                return System.Data.DbType.Int64;
            case SupportedType.Byte:
                return System.Data.DbType.Byte;
            case SupportedType.ByteNullable:
                return System.Data.DbType.Byte;
            case SupportedType.Guid:
                return System.Data.DbType.Guid;
            case SupportedType.GuidNullable:
                return System.Data.DbType.Guid;
            case SupportedType.Double:
                return System.Data.DbType.Double;
            case SupportedType.DoubleNullable:
                return System.Data.DbType.Double;
            // The DateOnly kinds map to DbType.DateTime, the same as the DateTime kinds, not to
            // DbType.Date.
            case SupportedType.DateOnly:
                return System.Data.DbType.DateTime;
            case SupportedType.DateOnlyNullable:
                return System.Data.DbType.DateTime;
            default:
                throw new InvalidEnumArgumentException();
        }
    }

    /// <summary>
    /// Returns the CLR type for the kind. Nullable kinds yield Nullable&lt;T&gt;: for example,
    /// IntegerNullable gives typeof(int?), which is Nullable&lt;int&gt;. String and ByteArray are
    /// reference types and have no separate nullable kind.
    /// </summary>
    public static Type CastToType(this SupportedType supportedType)
    {
        switch (supportedType)
        {
            case SupportedType.String:
                return typeof(string);
            case SupportedType.ByteArray: // Returns a byte[] type data
                return typeof(byte[]);
            case SupportedType.Decimal:
                return typeof(decimal);
            case SupportedType.DecimalNullable:
                return typeof(decimal?);
            case SupportedType.DateTime:
                return typeof(DateTime);
            case SupportedType.DateTimeNullable:
                return typeof(DateTime?);
            case SupportedType.Boolean:
                return typeof(bool);
            case SupportedType.BooleanNullable:
                return typeof(bool?);
            case SupportedType.Integer:
                return typeof(int);
            case SupportedType.IntegerNullable:
                return typeof(int?);
            case SupportedType.Short:
                return typeof(short);
            case SupportedType.ShortNullable:
                return typeof(short?);
            case SupportedType.Long:
                return typeof(long);
            case SupportedType.LongNullable:
                return typeof(long?);
            case SupportedType.Byte:
                return typeof(byte);
            case SupportedType.ByteNullable:
                return typeof(byte?);
            case SupportedType.Guid:
                return typeof(Guid);
            case SupportedType.GuidNullable:
                return typeof(Guid?);
            case SupportedType.Double:
                return typeof(double);
            case SupportedType.DoubleNullable:
                return typeof(double?);
            case SupportedType.DateOnly:
                return typeof(DateOnly);
            case SupportedType.DateOnlyNullable:
                return typeof(DateOnly?);
            default:
                throw new InvalidEnumArgumentException();
        }
    }

    /// <summary>
    /// Collapses SupportedType into the smaller DataColumnType set and drops nullability and width:
    /// Short, Long, Byte and their nullable kinds all become Integer, Double becomes Decimal, Guid
    /// becomes String and ByteArray becomes Unknown.
    /// </summary>
    public static DataColumnType CastToDataColumnType(this SupportedType supportedType)
    {
        switch (supportedType)
        {
            case SupportedType.String:
                return DataColumnType.String;
            case SupportedType.ByteArray:
                return DataColumnType.Unknown;
            case SupportedType.Decimal:
                return DataColumnType.Decimal;
            case SupportedType.DecimalNullable:
                return DataColumnType.Decimal;
            case SupportedType.DateTime:
                return DataColumnType.DateTime;
            case SupportedType.DateTimeNullable:
                return DataColumnType.DateTime;
            case SupportedType.Boolean:
                return DataColumnType.Boolean;
            case SupportedType.BooleanNullable:
                return DataColumnType.Boolean;
            case SupportedType.Integer:
                return DataColumnType.Integer;
            case SupportedType.IntegerNullable:
                return DataColumnType.Integer;
            case SupportedType.Short:
                return DataColumnType.Integer;
            case SupportedType.ShortNullable:
                return DataColumnType.Integer;
            case SupportedType.Long:
                return DataColumnType.Integer;
            case SupportedType.LongNullable:
                return DataColumnType.Integer;
            case SupportedType.Byte:
                return DataColumnType.Integer;
            case SupportedType.ByteNullable:
                return DataColumnType.Integer;
            // The Guid kinds become String, so at this level a Guid column is classed like text.
            case SupportedType.Guid:
                return DataColumnType.String;
            case SupportedType.GuidNullable:
                return DataColumnType.String;
            case SupportedType.Double:
                return DataColumnType.Decimal;
            case SupportedType.DoubleNullable:
                return DataColumnType.Decimal;
            case SupportedType.DateOnly:
                return DataColumnType.DateOnly;
            case SupportedType.DateOnlyNullable:
                return DataColumnType.DateOnly;
            default:
                throw new InvalidEnumArgumentException();
        }
    }

    /// <summary>
    /// Maps a DataColumnType to one non-nullable SupportedType; it overloads the name above by
    /// parameter type. The round trip is lossy: Long goes to Integer and comes back as Integer,
    /// Double goes to Decimal and comes back as Decimal. ByteArray goes to Unknown, which this
    /// switch does not list, so the reverse call throws.
    /// </summary>
    public static SupportedType CastToDataColumnType(this DataColumnType dataColumnType)
    {
        switch (dataColumnType)
        {
            case DataColumnType.String:
                return SupportedType.String;
            case DataColumnType.DateTime:
                return SupportedType.DateTime;
            case DataColumnType.DateOnly:
                return SupportedType.DateOnly;
            case DataColumnType.Decimal:
                return SupportedType.Decimal;
            case DataColumnType.Integer:
                return SupportedType.Integer;
            case DataColumnType.Boolean:
                return SupportedType.Boolean;
            // Unknown and any other unlisted DataColumnType value land here.
            default:
                throw new InvalidEnumArgumentException();
        }
    }
}
