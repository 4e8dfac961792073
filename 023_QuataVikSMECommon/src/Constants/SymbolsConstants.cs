/*
 * Supplies punctuation as constants; the comma comes as both char and string, so code needing
 * either type finds one.
 */
namespace QuataVik.SME.Common.Constants;

public static class SymbolsConstants{
		public struct CharConstants{
			public const char CommaSymbol = ',';
		}

		public struct StringConstants{
			public const string ForwardSlashSymbol = "/";
			public const string PlusSymbol = "+";
			public const string MinusSymbol = "-";
			public const string DotSymbol = @".";
			public const string CommaSymbol = ",";
			/// <summary>
			/// Used as a .NET numeric format string, "N" formats a number with group separators.
			/// </summary>
			public const string NumberSymbol = "N";
			public const string SpaceSymbol = " ";
			public const string ColonSymbol = ":";
		}
}
