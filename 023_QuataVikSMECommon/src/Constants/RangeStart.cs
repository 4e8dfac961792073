/*
 * Holds short base values; the largest, 20000, still fits below short's limit of 32767.
 */
namespace QuataVik.SME.Common.Constants;

public static class RangeStart{
	public const short TemplateParamsOffset = 400;
	/// <summary>
	/// ErrorCode members run from 20001 upward, just above this value.
	/// </summary>
	public const short ErrorCodeRangeStart = 20000;
	public const short DocumentType = 230;
	public const short DirectoryType = 230;
}
