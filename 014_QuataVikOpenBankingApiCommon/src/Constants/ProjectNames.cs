/*
 * Holds two project name strings, each dotted with an Api prefix.
 */
namespace QuataVik.OpenBanking.Api.Common.Constants
{
    public static class ProjectNames
    {
        public const string MainApi = "Api.Main";
        public const string ReportApi = "Api.Report";
    }
}
