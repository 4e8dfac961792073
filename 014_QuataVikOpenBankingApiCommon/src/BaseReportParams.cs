namespace QuataVik.OpenBanking.Api.Common
{
    /// <summary>
    /// Base of the report filter params; the files here read none of its members.
    /// </summary>
    public class BaseReportParams
    {
    }
}
