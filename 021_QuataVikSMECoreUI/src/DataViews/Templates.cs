/*
 * Registers a templates data view that reuses TemplatesBase with the document print template type.
 */
namespace QuataVik.SME.Core.UI.DataViews
{
    using QuataVik.SME.Core.UI.Documents;
    using SmartEnums = QuataVik.SME.Common.SmartEnums;

    /// <summary>
    /// Шаблоны для документов
    /// </summary>
    [DataView(Common.SmartEnums.DataProviderTypeSE.TemplatesConst)]
    public class Templates : TemplatesBase
    {
        public Templates() : base(SmartEnums.PrintTemplateTypeSE.Doc)
        {
        }
    }
}
