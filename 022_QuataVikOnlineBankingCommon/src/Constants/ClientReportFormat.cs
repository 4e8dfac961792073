/*
 * Holds report output formats whose values equal their uppercase member names.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class ClientReportFormat
{
    public const string HTML = nameof(HTML);
    public const string DOCX = nameof(DOCX);
    public const string XLSX = nameof(XLSX);
    public const string PDF = nameof(PDF);
}
