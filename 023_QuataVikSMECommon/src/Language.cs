/*
 * Languages numbered 1 to 3; only English, 3, has the same name in Localizations.
 */
namespace QuataVik.SME.Common;

public enum Language {
	Armenian = 1,
	Russian = 2,
	English = 3
}
