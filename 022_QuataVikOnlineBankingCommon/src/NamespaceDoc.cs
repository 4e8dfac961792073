namespace QuataVik.OnlineBanking.Common;

/// <summary>
/// <para>
/// This is for organizing documentation into different sections.
/// </para>
/// </summary>
internal class NamespaceDoc
{
}
