namespace QuataVik.SME.Common.Models.Authentication;

/// <summary>
/// The kind of client that signs in; the numbers are those of AppTypeSE (Desktop 3, Excel 4).
/// </summary>
public enum AppType : short
{
    DesktopApplication = 3,
    Forms = 4
}
