/*
 * Resolves a caption id by reading the static property of Trade.Common.Resources with that name
 * through reflection. It falls back to the base service when no such property exists or its value
 * is null, and returns an empty string for a blank id.
 */
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common;

namespace QuataVik.SME.Trade.UI.Services
{
    public class TradeStringResourceService : StringResourceService
    {
        public override string GetStringResource(string captionId)
        {
            if (string.IsNullOrWhiteSpace(captionId))
            {
                return "";
            }

            return (string)typeof(Trade.Common.Resources).GetProperty(captionId)?.GetValue(null) ?? base.GetStringResource(captionId);
        }
    }
}
