namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Language of a code snippet, C# or VB, with NotSet as zero.
/// </summary>
public enum CodeLanguage : byte
{
    NotSet = 0,
    CSharp = 1,
    VB = 2,
}
