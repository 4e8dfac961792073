/*
 * Byte-backed tags for the kinds of value a data encoding supports, so each tag fits in one byte.
 * The tags include separate null, empty, zero and true/false variants and short and long string
 * forms. Values are explicit and leave gaps between groups, so each tag is its number, not its
 * position.
 */
namespace QuataVik.SME.Client.Data
{
	public enum EncodedSupportedType : byte
	{
		EndOfData = 0,

		StringNull = 1,
		EmptyString = 2,

		ANSIStringShort = 3,
		ANSIStringLong = 4,


		UnicodeStringShort = 5,
		UnicodeStringLong = 6,

		Date = 10,
		DateTime = 11,
		DateTimeNull = 12,
		DateOnly = 13,
		DateOnlyNull = 14,

		Decimal = 20,
		DecimalNull = 21,
		DecimalZero = 22,

		BooleanTrue = 23,
		BooleanFalse = 24,
		BooleanNull = 25,

		Integer = 30,
		IntegerNull = 31,
		Short = 32,
		ShortNull = 33,
		Byte = 34,
		ByteNull = 35,
		Long = 36,
		LongNull = 37,

		Double = 40,
		DoubleNull = 41,

		Float = 42,
		FloatNull = 43,

		GUID = 44,
		GUIDNull = 45,

		ByteArray = 46,
		ByteArrayNull = 47,

		ListOfString = 50,
	}
}
