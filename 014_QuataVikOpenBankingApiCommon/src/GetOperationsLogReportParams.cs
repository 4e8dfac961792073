/*
 * Report parameters adding an optional operation type filter to the inherited base.
 */
using QuataVik.OnlineBanking.Common.Extensions;
using Newtonsoft.Json;

namespace QuataVik.OpenBanking.Api.Common
{
    public class GetOperationsLogReportParams : BaseReportParams
    {
        public string? OperationType { get; set; }
    }
}
