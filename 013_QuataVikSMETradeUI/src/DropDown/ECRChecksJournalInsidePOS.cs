/*
 * Drop-down journal of ECR checks inside a POS, filtered by a date range, currency, CashCode,
 * shift number and document state. ApplyParametersToDataProvider copies the public filter
 * properties into the provider's parameters, and each row is identified by its ISN key rather than
 * by a typed code. The caption shows the journal title followed by the current date range.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.DataViews;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using System.Windows;
using static QuataVik.SME.Trade.UI.DropDownDataProvider.ECRChecksListInsidePOSDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown
{
    public class ECRChecksJournalInsidePOS : DropDownView<ECRChecksListInsidePOSDataProvider.DataRow, ECRChecksListInsidePOSDataProvider.Param>
    {
        /// <summary>
        /// The dates start from the hosting environment's working period and stay nullable. The
        /// caption formats them with FormatDDMMYY.
        /// </summary>
        public DateOnly? StartDate { get; set; } = HostingEnvironment.DateBegin;
        public DateOnly? EndDate { get; set; } = HostingEnvironment.DateEnd;
        public string CurrCode { get; set; } = string.Empty;
        public string CashCode { get; set; } = string.Empty;
        public string ShiftNumber { get; set; } = string.Empty;
        public string DocState { get; set; } = string.Empty;
        public ECRChecksJournalInsidePOS(Window owner)
        {
            DataProvider = new ECRChecksListInsidePOSDataProvider();
            FillColumnsFromDataProvider();
        }
        /// <summary>
        /// A filter left as an empty string is still passed on as it is.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.StartDate = StartDate;
            ParametersProvider.EndDate = EndDate;
            ParametersProvider.CurrCode = CurrCode;
            ParametersProvider.CashCode = CashCode;
            ParametersProvider.ShiftNumber = ShiftNumber;
            ParametersProvider.DocState = DocState;
        }
        public override string HelpId => "ECRChecksJournalInsidePOS";
        public override string Caption => Resources.ECRChecksJournal + " " + StartDate.FormatDDMMYY() + " - " + EndDate.FormatDDMMYY();
        public override bool KeyMemberSupported => true;

        public override object? KeyMember(int index)
        {
            return Data[index].ISN;
        }
    }
}
