/*
 * Keeps two short lifetime values, 2 and 120, as constants on a struct.
 */
namespace QuataVik.SME.Common.Constants;

public struct TempFileLifeInM{
	public const short Default = 2;
	public const short Caches = 120;
}
