/*
 * Registers a templates data view that reuses TemplatesBase with the online-report print template
 * type.
 */
namespace QuataVik.SME.Core.UI.DataViews
{
    using QuataVik.SME.Core.UI.Documents;
    using SmartEnums = Common.SmartEnums;

    /// <summary>
    /// Шаблоны для он-лайн отчетов
    /// </summary>
    [DataView(Common.SmartEnums.DataProviderTypeSE.OnlineReportTemplatesConst)]
    public class OnlineReportTemplates : TemplatesBase
    {
        public OnlineReportTemplates() : base(SmartEnums.PrintTemplateTypeSE.OnlineReport)
        {
        }
    }
}
