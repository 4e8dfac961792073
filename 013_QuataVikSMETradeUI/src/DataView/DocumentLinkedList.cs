/*
 * Lists the documents linked to one document, grouped by a Link column. A custom comparer orders
 * the groups: the document's own group first, the parent-document group next, and the rest after.
 * The view has no parameter dialog, so whoever opens it must set DocDate, DocNum, DocumentTypeName
 * and BaseDocISN. These feed the caption, the comparer's label and the provider parameters.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Data.Reports;
using DevExpress.Xpf.Grid;
using System;
using Resources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// Основа для отчетов - Документы посвязанные с документом.
    /// </summary>
    [DataView(DataProviderTypeSE.DocumentLinkedListConst)]
    public class DocumentLinkedList : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
    {
        public DocumentLinkedList()
            : base(ReportTypesSE.AllDocument, null)
        {
            base.DataProvider = new DocumentLinkedListDataProvider(TradeSettings.CreateTradeClient());
            AddParameter("DocDate", Resources.DocDateShort, string.Empty, string.Empty, true);
            AddParameter("DocNum", Resources.DocNumber, string.Empty, string.Empty, true);
            AddParameter("BaseISN", Resources.BaseDoc, string.Empty, string.Empty, true);
            // Link is added by hand; BeforeLoadData hides it and groups by it.
            Columns.Add("Link", "Link");
        }

        #region Параметры

        /// <summary>
        /// Дата документа.
        /// </summary>
        public string DocDate
        {
            // Convert.ToString turns a null entry into an empty string.
            get { return Convert.ToString(Parameters["DocDate"].Value)!; }
            set { Parameters["DocDate"].Value = value; }
        }

        /// <summary>
        /// Имя типа документа.
        /// </summary>
        public string DocumentTypeName
        {
            get { return Convert.ToString(Parameters["DocType"].Value)!; }
            set { Parameters["DocType"].Value = value; }
        }

        /// <summary>
        /// Код документа.
        /// </summary>
        public Guid BaseDocISN
        {
            // Unboxes a Guid, but the entry is registered with an empty string, so the getter
            // works only after a Guid has been assigned.
            get { return (Guid)Parameters["BaseISN"].Value!; }
            set { Parameters["BaseISN"].Value = value; }
        }

        /// <summary>
        /// Номер документа.
        /// </summary>
        public string DocNum
        {
            get { return Convert.ToString(Parameters["DocNum"].Value)!; }
            set { Parameters["DocNum"].Value = value; }
        }

        #endregion
        public override string Name { get { return "DocumentLinkedList"; } }

        /// <summary>
        /// The text inside the parentheses matches the label OnCustomColumnSort compares against,
        /// apart from the surrounding spaces.
        /// </summary>
        public override string Caption { get { return $"{QuataVik.SME.Common.Resources.LinkedDoc} ({DocumentTypeName} N {DocNum}, {Resources.DateShort} {DocDate}) "; } }

        public override string HelpId => "DocumentLinkedList";

        /// <summary>
        /// No dialog, so the parameters must already be set when the view opens.
        /// </summary>
        public override bool DialogSupported
        {
            get { return false; }
        }

        /// <summary>
        /// DocISN and DocOwner come from the base journal; BaseDocISN is this view's own parameter.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.DocISN = DocISN;
            ParametersProvider.BaseISN = BaseDocISN;
            ParametersProvider.DocOwner = DocOwner;
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            dvp.Set_ColumnVisible("Link", false);
            dvp.Set_ColumnVisible("ISN", false);
            dvp.Set_ColumnVisible("Storage", false);

            // The partner tax code column follows the ShowPartnerTaxCode setting.
            dvp.Set_ColumnVisible("PartTaxCode", ParametersExtensions.ShowPartnerTaxCode(Settings.ParametersService));
            dvp.Set_ColumnVisible("DocOwnerID", false);
            dvp.Set_ColumnVisible("DocState", false);
            dvp.Set_ColumnVisible("DocType", false);
            dvp.Set_ColumnFooterSum("Summ", true);

            // Custom sort mode hands the order of the Link groups to OnCustomColumnSort. The
            // ascending sorts on date, order number, type name and number then order the rows
            // within groups.
            dvp.GroupByColumns("Link");
            dvp.InnerGrid().Columns["Link"].SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            dvp.InnerGrid().CustomColumnSort += OnCustomColumnSort;
            dvp.Set_ColumnSortOrder("DocDate", DevExpress.Data.ColumnSortOrder.Ascending);
            dvp.Set_ColumnSortOrder("OrderNum", DevExpress.Data.ColumnSortOrder.Ascending);
            dvp.Set_ColumnSortOrder("DocTypeName", DevExpress.Data.ColumnSortOrder.Ascending);
            dvp.Set_ColumnSortOrder("DocNum", DevExpress.Data.ColumnSortOrder.Ascending);
        }
        /// <summary>
        /// Groups open expanded.
        /// </summary>
        public override bool ShowExpanded()
        {
            return true;
        }

        /// <summary>
        /// Only the Link column is handled here; other columns keep default sorting. The ranking
        /// puts a value equal to d first, ParentDoc second, and anything else last.
        /// </summary>
        private void OnCustomColumnSort(object? sender, CustomColumnSortEventArgs e)
        {
            if (e.Column.FieldName == "Link")
            {
                e.Handled = true;
                string v1 = e.Value1.ToString()!;
                string v2 = e.Value2.ToString()!;

                if (v1 == v2)
                {
                    e.Result = 0;
                    return;
                }

                // d rebuilds the current document's label with one space on each side, and a Link
                // value must equal it exactly to rank first.
                string d = $" {DocumentTypeName} N {DocNum}, {Resources.DateShort} {DocDate} ";

                if (v1 == d)
                {
                    e.Result = -1;
                    return;
                }

                // Example: v1 ParentDoc against v2 equal to d gives 1, putting the document's own
                // group ahead. Against any other value, ParentDoc gives -1.
                if (v1 == QuataVik.SME.Common.Resources.ParentDoc)
                {
                    if (v2 == d)
                    {
                        e.Result = 1;
                        return;
                    }
                    e.Result = -1;
                    return;
                }

                // Here v1 is neither label, so it ranks after ParentDoc or d; any other pair gets
                // -1.
                if (v2 == QuataVik.SME.Common.Resources.ParentDoc || v2 == d)
                {
                    e.Result = 1;
                    return;
                }
                e.Result = -1;
            }
        }
    }
}
