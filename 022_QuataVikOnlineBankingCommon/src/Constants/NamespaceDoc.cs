namespace QuataVik.OnlineBanking.Common.Constants;

/// <summary>
/// Contains constants and variables.
/// </summary>
[System.Runtime.CompilerServices.CompilerGenerated]
class NamespaceDoc
{
}
