/*
 * Numbers value types as shorts; most nullable forms sit one above their base, for example Decimal
 * 5 and DecimalNullable 6.
 */
namespace QuataVik.SME.Common.Models.Data;

public enum SupportedType : short{
  /// <summary>
  /// String has no nullable partner, and values 1 and 2 have no name.
  /// </summary>
  String = 0,
  DateTime = 3,
  DateTimeNullable = 4,
  Decimal = 5,
  DecimalNullable = 6,
  Boolean = 7,
  BooleanNullable = 8,


  Integer = 9,
  IntegerNullable = 10,
  Short = 11,
  ShortNullable = 12,
  Byte = 13,
  ByteNullable = 14,

  Guid = 15,
  GuidNullable = 16,
  Double = 17,
  DoubleNullable = 18,
  Long = 19,
  LongNullable = 20,
  ByteArray = 21,

  DateOnly = 22,
  DateOnlyNullable = 23,
  
  //  -- custom types:
  // ListOf<string>
  ListOfString = 24,
  // custom model:
  StringParamValuePair = 25,
  DateParamValuePair = 26,
  
  // ANY SMART LIST
  // not mapped type
  List = 27,
  /// <summary>
  /// The custom members end at DocTypes 29, the highest value.
  /// </summary>
  DecimalForPrintDecOptions = 28,
  DocTypes = 29
  
}
