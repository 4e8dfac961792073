/*
 * Two report viewers on a shared base build a PartCashBankBonusTAccRepParam request, run it as a
 * Report data-processing request, and store each result in _reportResult under the key partner
 * code followed by account code. The constructor picks the mode: two or more selected rows mean
 * one request per row, and otherwise the first row's codes drive a single request. The bonus
 * viewer always asks for AMD, while the partner viewer passes its own CurrCode. When the report is
 * grouped by contract and the user may view the matching journal, the row context menu offers
 * Details, which opens an operations journal for that row's partner and contract over the report's
 * dates.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.UIRequests;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Report;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.ASReport;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.Data.Reports;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.UI.ReportViewers.Partner
{
    public class BonusTAccountReportViewer : PartCashBankTAccRepViewerBase
    {
        public BonusTAccountReportViewer(List<AccRestRow> selectedRows = null) : base(CommonConst.AccountingsTypes.Bonus)
        {
            // The lifted comparison is false for a null list, so both a null list and a single row
            // select single mode.
            IsForSelectedRows = selectedRows?.Count > 1;
            SelectedRows = selectedRows;
            // With a null list, PartnerCode and ContractCode are left as they already are.
            if (!IsForSelectedRows && selectedRows != null)
            {
                PartnerCode = selectedRows[0].PartnerCode;
                ContractCode = selectedRows[0].AccCode;
            }
            // Single mode formats the caption with an empty argument.
            InnerCaption = IsForSelectedRows ? QuataVik.SME.Trade.Common.Resources.BonusTAccount : string.Format(QuataVik.SME.Trade.Common.Resources.TAccountByBonus, "");
            InnerName = "BonusTAccount";
            HelpId = "Purchases_Reports_BonusReports_BonusCard";
        }
        public override void ExecuteDPR()
        {
            _reportRequest = new PartCashBankBonusTAccRepParam();
            _reportRequest.AccType = AccType;
            _reportRequest.BeginDate = DateBegin;
            _reportRequest.EndDate = DateEnd;
            // Currency is fixed here, so any CurrCode value has no effect on this report.
            _reportRequest.CurrCode = "AMD";
            _reportRequest.GroupBy = GroupByContract;

            // The dictionary is rebuilt on each run, so earlier results are dropped.
            _reportResult = new Dictionary<string, PartCashBankBonusTAccRepResult>();
            if (!IsForSelectedRows)
            {
                _reportRequest.PartCode = PartnerCode;
                _reportRequest.AccountCode = ContractCode;
                // Single mode stores exactly one entry and uses the plain Execute call.
                _reportResult.Add(PartnerCode + ContractCode, DataProcessingRequestHelper.Execute<PartCashBankBonusTAccRepParam, PartCashBankBonusTAccRepResult>(
                    DPRType.Report, Name, _reportRequest));
            }
            else
            {
                // One request object is reused, and only its partner and account codes change
                // between iterations.
                foreach (AccRestRow row in SelectedRows)
                {
                    _reportRequest.PartCode = row.PartnerCode;
                    _reportRequest.AccountCode = row.AccCode;
                    // Only Item2 of the handler's tuple is kept. Dictionary.Add throws on a
                    // repeated key, for example when two rows have the same partner and account,
                    // or when the keys concatenate alike, as "A1"+"2" and "A"+"12" both give
                    // "A12".
                    _reportResult.Add(row.PartnerCode + row.AccCode, DataProcessingRequestHelper.ExecuteThroughHandler<PartCashBankBonusTAccRepParam, PartCashBankBonusTAccRepResult>(
                       DPRType.Report, Name, _reportRequest, true).Item2);
                }
            }
        }
        protected override void FillContextMenu(object rowInfo)
        {
            // If either condition fails, no menu entry is added.
            if (GroupByContract && UserAccessService.GetProviderPermission(DataProviderTypeSE.BonusOpJournal).AllowView)
            {
                AddContextMenuFunction(QuataVik.SME.Common.Resources.Details, OpenBonusOpJournal);
            }
        }
        private void OpenBonusOpJournal(object rowInfo)
        {
            if (rowInfo != null)
            {
                // rowInfo must be a PartCashBankBonusTAccRow; any other type makes this cast throw
                // InvalidCastException.
                var Data = (PartCashBankBonusTAccRepResult.PartCashBankBonusTAccRow)rowInfo;
                // The journal reuses the report's date range, so its period matches the figure
                // that was clicked.
                var bonOp = new BonusOperations()
                {
                    StartDate = DateBegin,
                    EndDate = DateEnd,
                    PartnerCode = Data.PartnerCode,
                    Contract = Data.ContractCode,
                    AllowOperation = true
                };
                bonOp.Show(false);
            }
        }
    }

    public class PartnerTAccountReportViewer : PartCashBankTAccRepViewerBase
    {
        public PartnerTAccountReportViewer(List<AccRestRow> selectedRows = null) : base(CommonConst.AccountingsTypes.Part)
        {
            // The mode rule is the same as in the bonus viewer: only two or more rows give per-row
            // requests.
            IsForSelectedRows = selectedRows?.Count > 1;
            SelectedRows = selectedRows;
            if (!IsForSelectedRows && selectedRows != null)
            {
                PartnerCode = selectedRows[0].PartnerCode;
                ContractCode = selectedRows[0].AccCode;
                // Unlike the bonus viewer, the single row also sets the currency that ExecuteDPR
                // sends.
                CurrCode = selectedRows[0].CurrCode;
            }
            InnerCaption = IsForSelectedRows ? QuataVik.SME.Trade.Common.Resources.PartnersTAccount : string.Format(QuataVik.SME.Trade.Common.Resources.TAccountByPartner, "");
            InnerName = "PartnerTAccount";
            HelpId = "Purchases_Reports_PartnerReports_PartnerCard";
        }
        protected override void FillContextMenu(object rowInfo)
        {
            // The permission here is looked up by a numeric provider id rather than an enum value.
            if (GroupByContract && UserAccessService.GetProviderPermission(10052).AllowView)
            {
                AddContextMenuFunction(QuataVik.SME.Common.Resources.Details, OpenPartOpJournalConst);
            }
        }
        public override void ExecuteDPR()
        {
            // CurrCode is the constructor's value in single mode; in multi mode it is whatever the
            // base holds, and every row's request uses it.
            _reportRequest = new PartCashBankBonusTAccRepParam()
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
                _reportRequest.AccountCode = ContractCode;
                _reportResult.Add(PartnerCode + ContractCode, DataProcessingRequestHelper.Execute<PartCashBankBonusTAccRepParam, PartCashBankBonusTAccRepResult>(
                    DPRType.Report, Name, _reportRequest));
            }
            else
            {
                foreach (AccRestRow row in SelectedRows)
                {
                    _reportRequest.PartCode = row.PartnerCode;
                    _reportRequest.AccountCode = row.AccCode;
                    // Key building and the duplicate-key behaviour are the same as in the bonus
                    // viewer.
                    _reportResult.Add(row.PartnerCode + row.AccCode, DataProcessingRequestHelper.ExecuteThroughHandler<PartCashBankBonusTAccRepParam, PartCashBankBonusTAccRepResult>(
                       DPRType.Report, Name, _reportRequest, true).Item2);
                }
            }
        }
        private void OpenPartOpJournalConst(object rowInfo)
        {
            if (rowInfo != null)
            {
                var Data = (PartCashBankBonusTAccRepResult.PartCashBankBonusTAccRow)rowInfo;
                // Besides partner and contract, the row's currency and the report's currency types
                // are passed on to the journal.
                var partOps = new PartnersOperations()
                {
                    StartDate = DateBegin,
                    EndDate = DateEnd,
                    PartnerCode = Data.PartnerCode,
                    Contract = Data.ContractCode,
                    CurrCode = Data.CurrCode,
                    AllowOperation = true,
                    ReportCurrTypes = ReportCurrTypes
                };
                partOps.Show(false);
            }
        }
    }
}
