/*
 * Lists print templates from a TemplatesDataProvider on a new API client, with Name as the value
 * and Caption as the comment. File, DocType, FileFormat and IsValidFileExtension are hidden once
 * the columns have been built from the provider.
 */
using QuataVik.SME.Client.Data.Reports;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Core.UI.DropDowns
{
    [DropDown(13)]
    public class OnlineReportTemplates : DropDownView<TemplatesDataProvider.DataRow, TemplatesDataProvider.Param>
    {
        public OnlineReportTemplates()
        {
            DataProvider = new TemplatesDataProvider(Settings.CreateApiClient());
            FillColumnsFromDataProvider();
            Columns["File"].Visible = false;
            Columns["DocType"].Visible = false;
            Columns["FileFormat"].Visible = false;
            Columns["IsValidFileExtension"].Visible = false;
        }

        public override string Caption => Resources.OnlineReportsTemplates;

        protected override void ApplyParametersToDataProvider()
        {
            // The template type is fixed to OnlineReport every time parameters are applied, so
            // this view always asks for that one kind of template.
            ParametersProvider.TemplateType = PrintTemplateTypeSE.OnlineReport.Value;
        }

        public override short ValueMemberLength()
        {
            return 20;
        }

        public override string ValueMember(int index)
        {
            return Data[index].Name;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }
    }
}
