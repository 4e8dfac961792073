/*
 * Requests a cash-desk T-account report, either for one account or for several selected rows, and
 * offers a drill-down into cash operations. The constructor picks the mode from the number of rows
 * passed in. ExecuteDPR sends one data-processing request per account and stores each result in
 * _reportResult, keyed by account code. FillContextMenu, GetDefaultFunction and OpenCashOperations
 * add a "Details" action only when GroupByContract is set.
 */
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Report;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.ASReport;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.Data.Reports;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.ReportViewers.Cash_Bank
{
    public class CashTAccountReportViewer : PartCashBankTAccRepViewerBase
    {
        public CashTAccountReportViewer(List<AccRestRow> selectedRows = null) : base(CommonConst.AccountingsTypes.Cash)
        {
            // The null-conditional makes a null list compare as false. For example, 3 rows give
            // multi-row mode, while 1 row or null give single mode.
            IsForSelectedRows = selectedRows?.Count > 1;
            SelectedRows = selectedRows;
            // In single mode with one row, partner, account and currency come from that row. With
            // null, they keep whatever values they already have.
            if (!IsForSelectedRows && selectedRows != null)
            {
                PartnerCode = selectedRows[0].PartnerCode;
                AccountCode = selectedRows[0].AccCode;
                CurrCode = selectedRows[0].CurrCode;
            }

            InnerCaption = IsForSelectedRows ? Resources.CashDeskTAccount : string.Format(Resources.TAccountByCashDesk, "");
            InnerName = "CashDeskTAccount";
            HelpId = "Purchases_Reports_CashBankReports_CashTAccount";
        }

        public override void ExecuteDPR()
        {
            // This one request object carries the shared period, currency and grouping settings.
            // In multi-row mode it is reused and changed for each row.
            _reportRequest = new PartCashBankBonusTAccRepParam
            {
                AccType = AccType,
                BeginDate = DateBegin,
                EndDate = DateEnd,
                CurrCode = CurrCode,
                GroupBy = GroupByContract
            };

            _reportResult = new Dictionary<string, PartCashBankBonusTAccRepResult>();

            if (!IsForSelectedRows)
            {
                _reportRequest.PartCode = PartnerCode;
                _reportRequest.AccountCode = AccountCode;

                // Single mode calls Execute directly. The branch below uses ExecuteThroughHandler
                // instead and keeps Item2 of the tuple it returns.
                _reportResult.Add(AccountCode,
                    DataProcessingRequestHelper.Execute<PartCashBankBonusTAccRepParam, PartCashBankBonusTAccRepResult>(
                        DPRType.Report, Name, _reportRequest));
            }
            else
            {
                foreach (var row in SelectedRows)
                {
                    _reportRequest.PartCode = PartnerCode;
                    _reportRequest.AccountCode = row.AccCode;

                    // Dictionary.Add throws if two selected rows have the same AccCode.
                    _reportResult.Add(row.AccCode,
                        DataProcessingRequestHelper
                            .ExecuteThroughHandler<PartCashBankBonusTAccRepParam, PartCashBankBonusTAccRepResult>(
                                DPRType.Report, Name, _reportRequest).Item2);
                }
            }
        }

        /// <summary>
        /// The Details entry appears only when rows are grouped by contract and the user may view
        /// the cash-operations provider.
        /// </summary>
        protected override void FillContextMenu(object rowInfo)
        {
            if (GroupByContract)
            {
                if (UserAccessService.GetProviderPermission((short)DataProviderTypeSE.CashOperations).AllowView)
                {
                    AddContextMenuFunction(CommonResources.Details, OpenCashOperations);
                }
            }
        }

        protected override string GetDefaultFunction()
        {
            if (GroupByContract)
            {
                return CommonResources.Details;
            }

            return base.GetDefaultFunction();
        }

        /// <summary>
        /// Opens a CashOperations view for the report period, filtered to the clicked row's partner
        /// and currency. A null row does nothing, and a row of another type makes the cast throw.
        /// </summary>
        private void OpenCashOperations(object rowInfo)
        {
            if (rowInfo != null)
            {
                var row = (PartCashBankBonusTAccRepResult.PartCashBankBonusTAccRow)rowInfo;
                CashOperations dataView = new CashOperations()
                {
                    StartDate = DateBegin,
                    EndDate = DateEnd,
                    PartnerCode = row.PartnerCode,
                    CurrCode = row.CurrCode,
                    AllowOperation = true,
                    ReportCurrTypes = ReportCurrTypes,
                    ShowPartners = true,
                };

                dataView.Show();
            }
        }
    }
}
