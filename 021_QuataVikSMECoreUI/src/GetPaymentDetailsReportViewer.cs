/*
 * Builds a borderless two-column payment-details table in the report panel while the viewer is
 * being constructed. It first registers the column layout from GetListOfRepColumns under one table
 * name, then adds a bold, centred caption row that spans both columns. Next come label/value rows.
 * The company name, bank account and bank name rows come from a cloud-client call and are added
 * only when that call returns a non-null result. The tax-code and payment-aim rows follow in every
 * case.
 */
namespace QuataVik.SME.Core.UI
{
    using QuataVik.SME.Common;
    using QuataVik.SME.Core.UI.Report;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;

    public class GetPaymentDetailsReportViewer : AsReport
    {
        public override string Name => "GetPaymentDetails";

        public override string Caption() => Resources.PaymentDetails;

        public GetPaymentDetailsReportViewer()
        {
            // The panel is switched out of spreadsheet mode and cleared before the table is
            // defined, so rows from any earlier content are not mixed into this report.
            this.ReportPanel.IsSpreadSheetMode = false;
            // Every table call below passes this same name, so the definition, the caption row and
            // the data rows all address one table.
            var rname = "PaymentDetails";

            this.ReportPanel.ClearAll();
            this.ReportPanel.AddString(text: "");
            // The definition must be added before any span row or data row that refers to the
            // table name.
            this.ReportPanel.AddTableDefinition(rname, GetListOfRepColumns());

            var trow = new List<AsRepRowCell>();
            // The caption is two points larger than the configured font size; a setting of 12, for
            // example, gives 14.
            var tcell = new AsRepRowCell
            {
                ColumnSpan = 2,
                Value = Resources.PaymentDetails,
                Alignment = TextAlignment.Center,
                FontWeight = FontWeights.Bold,
                FontSize = Convert.ToInt32(Settings.GetFontSize()) + 2,
            };
            tcell.Borders.Add(BorderType.None);
            trow.Add(tcell);

            this.ReportPanel.AddTableSpanRow(rname, trow, AsRepRowStyle.SubCaptionRow);
            this.ReportPanel.AddString(text: "");

            // The using block disposes the client when the block ends, including when
            // GetPaymentDetails throws, in which case none of the later rows are added.
            using (var client = Settings.CloudClient)
            {
                var paymentDetails = client.PRIVIDEX.GetPaymentDetails(1);
                if (paymentDetails != null)
                {
                    List<object> rrow;
                    rrow = new List<object>(2)
                    {
                        Resources.Name,
                        paymentDetails.CompanyName,
                    };
                    this.ReportPanel.AddTableRow(rname, rrow);

                    rrow = new List<object>(2)
                    {
                        Resources.RowNumber,
                        paymentDetails.BankAccount,
                    };
                    this.ReportPanel.AddTableRow(rname, rrow);

                    rrow = new List<object>(2)
                    {
                        Resources.Bank,
                        paymentDetails.BankName,
                    };
                    this.ReportPanel.AddTableRow(rname, rrow);
                }
            }

            // These two rows sit outside the null check, so they appear even when the
            // payment-details lookup returned nothing.
            var row = new List<object>(2)
            {
                Resources.OptionsTaxCode,
                "00807555",
            };
            this.ReportPanel.AddTableRow(rname, row);

            row = new List<object>(2)
            {
                Resources.PaymentAim,
                Settings.LoginService.Key,
            };
            this.ReportPanel.AddTableRow(rname, row);
        }

        /// <summary>
        /// Defines the table's two text columns, 150 and 200 wide, both left-aligned with no data
        /// borders; only the second sets its data font weight explicitly.
        /// </summary>
        private static List<AsRepColumn> GetListOfRepColumns()
        {
            var repcols = new List<AsRepColumn>();
            var repcol = new AsRepColumn(150)
            {
                ValuesStyle = AsRepColStyle.TextStyle,
                CaptionAlignment = TextAlignment.Left,
                DataAlignment = TextAlignment.Left,
                DataBorders = new ObservableCollection<BorderType>() { BorderType.None },
            };
            repcols.Add(repcol);

            repcol = new AsRepColumn(200)
            {
                ValuesStyle = AsRepColStyle.TextStyle,
                CaptionAlignment = TextAlignment.Left,
                DataAlignment = TextAlignment.Left,
                DataFontWeight = FontWeights.Normal,
                DataBorders = new ObservableCollection<BorderType>() { BorderType.None },
            };
            repcols.Add(repcol);
            return repcols;
        }
    }
}
