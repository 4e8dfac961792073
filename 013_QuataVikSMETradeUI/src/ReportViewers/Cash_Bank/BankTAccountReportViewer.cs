/*
 * Shows a bank T-account report for one partner account or for several selected account rows. The
 * constructor picks the mode from the row count, and in single mode it copies the partner, account
 * and currency from that row. ExecuteDPR then runs the report request once per account and stores
 * each result under its account code. When results are grouped by contract, the context menu can
 * open bank operations for the clicked row.
 */
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.UIRequests;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Report;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.ASReport;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.Data.Reports;
using System.Collections.Generic;
using System.Windows;
using static QuataVik.SME.Trade.Common.CommonConst;
using Resources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.ReportViewers.Cash_Bank
{
    public class BankTAccountReportViewer : PartCashBankTAccRepViewerBase
    {
        public BankTAccountReportViewer(List<AccRestRow> selectedRows = null) : base(AccountingsTypes.Bank)
        {
            // A null list gives a null count, and null > 1 is false, so only two or more rows turn
            // on multi-row mode; a single row is treated as one account.
            IsForSelectedRows = selectedRows?.Count > 1;
            SelectedRows = selectedRows;

            // With exactly one row, that row's codes become the report filter; with null, the
            // filters keep the values the base class set.
            if (IsForSelectedRows == false && selectedRows is not null)
            {
                PartnerCode = selectedRows[0].PartnerCode;
                AccountCode = selectedRows[0].AccCode;
                CurrCode = selectedRows[0].CurrCode;
            }
            InnerCaption = IsForSelectedRows ? Common.Resources.BanksTAccount : string.Format(Common.Resources.TAccountByBank, "");
            InnerName = "BankTAccount";
            HelpId = "Purchases_Reports_CashBankReports_BankTAccount";
        }

        public override void ExecuteDPR()
        {
            _reportRequest = new()
            {
                AccType = AccType,
                BeginDate = DateBegin,
                EndDate = DateEnd,
                CurrCode = CurrCode,
                GroupBy = GroupByContract,
            };

            // Results are cleared on each run, so a repeated execution does not mix in accounts
            // from earlier runs.
            _reportResult = [];

            if (IsForSelectedRows == false)
            {
                _reportRequest.PartCode = PartnerCode;
                _reportRequest.AccountCode = AccountCode;
                _reportResult.Add(AccountCode, DataProcessingRequestHelper.Execute<PartCashBankBonusTAccRepParam, PartCashBankBonusTAccRepResult>(DPRType.Report,
                     Name, _reportRequest));
            }
            else
            {
                // The same request object is reused and only AccountCode changes per row; PartCode
                // comes from PartnerCode, not from the row.
                foreach (var row in SelectedRows)
                {
                    _reportRequest.PartCode = PartnerCode;
                    _reportRequest.AccountCode = row.AccCode;
                    // ExecuteThroughHandler returns a pair, and only its second item, the report
                    // result, is stored.
                    _reportResult.Add(row.AccCode, DataProcessingRequestHelper.ExecuteThroughHandler<PartCashBankBonusTAccRepParam, PartCashBankBonusTAccRepResult>(DPRType.Report,
                         Name, _reportRequest).Item2);
                }
            }
        }

        protected override void FillContextMenu(object rowInfo)
        {
            // Details is offered only for contract-grouped rows, and only when the user may view
            // bank operations.
            if (GroupByContract)
            {
                bool allow = UserAccessService.GetProviderPermission(DataProviderTypeSE.BankOperations.Value).AllowView;
                if (allow)
                {
                    AddContextMenuFunction(Resources.Details, OpenBankOpJournal);
                }
            }

        }
        private void OpenBankOpJournal(object rowInfo)
        {
            if (rowInfo is not null)
            {
                // rowInfo must be a T-account report row; a row of any other type makes the cast
                // throw InvalidCastException.
                PartCashBankBonusTAccRepResult.PartCashBankBonusTAccRow contractRow = (PartCashBankBonusTAccRepResult.PartCashBankBonusTAccRow)rowInfo;
                BankOperations bankOperations = new()
                {
                    StartDate = DateBegin,
                    EndDate = DateEnd,
                    PartnerCode = contractRow.PartnerCode,
                    CurrCode = contractRow.CurrCode,
                    AllowOperation = true,
                    ReportCurrTypes = ReportCurrTypes
                };
                bankOperations.Show();
            }
        }
    }
}
