/*
 * Lists ECR check documents over a date period, with optional filters by cash desk, partner,
 * employee and document state. Filter values live in the view's Parameters collection under the
 * property names. The typed properties read and write them there, the nested dialog fills them
 * from its controls in ApplyParams, and ApplyParametersToDataProvider forwards them to the data
 * provider's parameters. Before loading, BeforeLoadData shows discount, bonus and tax-code columns
 * only when the matching settings are on, and applies a default sort. Opening the dialog is
 * refused unless the user has an available storage and an available cash desk.
 */
using System;
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using DataRow = QuataVik.SME.Trade.Client.Data.Reports.ECRCheckListDataProvider.DataRow;
using Param = QuataVik.SME.Trade.Client.Data.Reports.ECRCheckListDataProvider.Param;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView
{
    [QuataVik.SME.Core.UI.Documents.DataView(10044)]
    public class ECRCheckList : TradeDataView<DataRow, Param>
    {
        /// <summary>
        /// Registers the six filter parameters under the same names the typed accessors use. Dates
        /// default to the hosting environment's period and codes to empty strings, and DocState
        /// offers its choices from DocumentStateSE by code and caption. Columns are filled only
        /// after the provider is set.
        /// </summary>
        public ECRCheckList()
        {
            DataProvider = new ECRCheckListDataProvider(TradeSettings.CreateTradeClient());
            AddParameter(nameof(StartDate), Resources.DatePeriodBegin, Settings.HostingEnvironment.DateBegin, "dd/MM/yy", true, null);
            AddParameter(nameof(EndDate), Resources.DatePeriodEnd, Settings.HostingEnvironment.DateEnd, "dd/MM/yy", true, null);
            AddParameter(nameof(CashCode), Resources.Cash, string.Empty, "", true, null);
            AddParameter(nameof(PartnerCode), Resources.Partner, string.Empty, "", true, null);
            AddParameter(nameof(EmployeeCode), Resources.Employee, string.Empty, "", true, null);
            AddParameter(nameof(DocState), Resources.State, "", "", false, new SmartEnum(typeof(DocumentStateSE), null, 
                valueMember: QuataVik.SME.Common.Models.SmartEnums.ValueMember.Code, captionMember: QuataVik.SME.Common.Models.SmartEnums.CaptionMember.Caption));
            FillColumnsFromDataProvider();
        }

        /// <summary>
        /// After the base preparation, column visibility follows the discount, bonus and partner
        /// tax code settings, and with discounts on, the Summa column is captioned as the
        /// discounted sum. The date-then-number ascending sort is applied only when the grid is not
        /// already sorted, so an existing sort is kept.
        /// </summary>
        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            dvp.Set_ColumnVisible(nameof(DataRow.Discount), Settings.ParametersService.DiscountUse());
            dvp.Set_ColumnVisible(nameof(DataRow.DiscountPrice), Settings.ParametersService.DiscountUse());
            dvp.Set_ColumnVisible(nameof(DataRow.DiscountSumma), Settings.ParametersService.DiscountUse());
            if (Settings.ParametersService.DiscountUse())
                dvp.Set_ColumnCaption(nameof(DataRow.Summa), TradeResources.DiscountedSumm);
            dvp.Set_ColumnVisible(nameof(DataRow.UsedBonus), Settings.ParametersService.UseBonus());
            dvp.Set_ColumnVisible(nameof(DataRow.AccumulatedBonus), Settings.ParametersService.UseBonus());
            dvp.Set_ColumnVisible(nameof(DataRow.PartTaxCode), Settings.ParametersService.ShowPartnerTaxCode());
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder(nameof(DataRow.DocDate), DevExpress.Data.ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder(nameof(DataRow.DocNum), DevExpress.Data.ColumnSortOrder.Ascending);
            }
        }

        public override string HelpId
        {
            get
            {
                return "ECRCheck_Documents_List";
            }
        }

        public override bool DialogSupported
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Edit and delete follow AllowOperation, while view, preview and history are always
        /// allowed.
        /// </summary>
        public override bool AllowEdit
        {
            get
            {
                return AllowOperation;
            }
        }

        public override bool AllowDelete
        {
            get
            {
                return AllowOperation;
            }
        }

        public override bool AllowView
        {
            get
            {
                return true;
            }
        }

        public override bool AllowPreview
        {
            get
            {
                return true;
            }
        }

        public override bool AllowDocumentHistory
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Each access check creates its own trade client. A user with no available storage, or
        /// with no available cash desk, gets an ASException with code 48 and no dialog is built.
        /// The storage check comes first, so its message is the one shown when both fail.
        /// </summary>
        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            if (!TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableStorage())
            {
                throw new ASException(string.Format(Resources.AccessToStoragesDenied, Settings.LoginService.UserName),
                    48);
            }

            if (!TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableCashDesk())
            {
                throw new ASException(TradeResources.AccessToCashesDenied,
                    48);
            }

            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }

        /// <summary>
        /// Copies the typed filter values into the provider's parameters. These are the values
        /// ApplyParams writes from the dialog.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.StartDate = StartDate;
            ParametersProvider.EndDate = EndDate;
            ParametersProvider.CashCode = CashCode;
            ParametersProvider.PartnerCode = PartnerCode;
            ParametersProvider.EmployeeCode = EmployeeCode;
            ParametersProvider.DocState = DocState;
        }

        /// <summary>
        /// Dates are stored in Parameters as DateTime, converted to DateOnly on read and back to
        /// DateTime on write. A stored value that is not a DateTime therefore makes the getter cast
        /// throw.
        /// </summary>
        public DateOnly StartDate
        {  
            get { return ((DateTime)Parameters[nameof(StartDate)].Value).ToDateOnly(); }
            set { Parameters[nameof(StartDate)].Value = value.ToDateTime(); }
        }

        public DateOnly EndDate
        {
            get { return ((DateTime)Parameters[nameof(EndDate)].Value).ToDateOnly(); }
            set { Parameters[nameof(EndDate)].Value = value.ToDateTime(); }
        }

        /// <summary>
        /// The code properties pass strings through unchanged; an empty string is the default
        /// registered in the constructor.
        /// </summary>
        public string CashCode
        {
            get { return (string)Parameters[nameof(CashCode)].Value; }
            set { Parameters[nameof(CashCode)].Value = value; }
        }

        public string PartnerCode
        {
            get { return (string)Parameters[nameof(PartnerCode)].Value; }
            set { Parameters[nameof(PartnerCode)].Value = value; }
        }

        public string EmployeeCode
        {
            get { return (string)Parameters[nameof(EmployeeCode)].Value; }
            set { Parameters[nameof(EmployeeCode)].Value = value; }
        }

        public string DocState
        {
            get { return (string)Parameters[nameof(DocState)].Value; }
            set { Parameters[nameof(DocState)].Value = value; }
        }

        /// <summary>
        /// Holds a date-period pair and four drop-down filters as fields, so that validation and
        /// ApplyParams can read them back.
        /// </summary>
        private class DataViewDialog : DataViewParametersDialogWindow
        {
            private readonly ECRCheckList _dataView;
            private readonly DateEditControl _startDate, _endDate;
            private readonly DropDownControl _cashCode, _partner, _employee, _docState;
            /// <summary>
            /// When useParamValues is set, the controls start from the view's current values.
            /// Otherwise the dates start at the hosting environment's period and the codes start
            /// empty. The store-values button is added only outside refresh mode.
            /// </summary>
            public DataViewDialog(ECRCheckList dataView, bool useParamValues, bool isRefreshMode) : base(dataView)
            {
                _dataView = dataView;
                Caption = _dataView.Caption;
                var hlg = AddHorizontalLayoutGroup();
                if (!isRefreshMode)
                    AddStoreValuesButton(hlg);

                _startDate = AddDateControl(hlg, nameof(ECRCheckList.StartDate), CommonResources.DatePeriod, false, true, !useParamValues, CommonResources.DatePeriodBegin);
                _startDate.EditValue = useParamValues ? dataView.StartDate : Settings.HostingEnvironment.DateBegin;
                _endDate = AddDateControl(hlg, nameof(ECRCheckList.EndDate), "", false, true, !useParamValues, CommonResources.DatePeriodEnd);
                _endDate.EditValue = useParamValues ? dataView.EndDate : Settings.HostingEnvironment.DateEnd;
                AddSpecialDateButton(hlg, _startDate, _endDate);

                _cashCode = AddDropDownControl(nameof(ECRCheckList.CashCode), CommonResources.Cash, new DropDown.Cashes(false, false), false, false, !useParamValues);
                _cashCode.Code = useParamValues ? dataView.CashCode : "";
                _partner = AddDropDownControl(nameof(ECRCheckList.PartnerCode), CommonResources.Partner, new PartnersFilter(),
                    false, false, !useParamValues);
                _partner.Code = useParamValues ? dataView.PartnerCode : ""; 
                _employee = AddDropDownControl(nameof(ECRCheckList.EmployeeCode), CommonResources.Employee, new DropDown.Employees(false), false, false, !useParamValues);
                _employee.Code = useParamValues ? dataView.EmployeeCode : "";
                _docState = AddDropDownControl(nameof(ECRCheckList.DocState), CommonResources.State, new DocumentState(), false, false, !useParamValues);
                _docState.Code = useParamValues ? dataView.DocState : "";
            }
            /// <summary>
            /// Base checks run first, then the period-order check, and the dialog's validity is
            /// then taken from CheckPeriodForActualness on the end date. Any exception in these
            /// steps is reported through Settings.ErrorHandler and marks the dialog invalid instead
            /// of escaping.
            /// </summary>
            protected override void DialogValidation(DialogWindowValidationArgs args)
            {
                try
                {
                    base.DialogValidation(args);

                    ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue, true);
                    args.isValid = TradeDataViewParametersDialogWindow.CheckPeriodForActualness(_endDate.EditValue.Value);
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                    args.isValid = false;
                }
            }

            /// <summary>
            /// Writes each control's value into the matching view property, and thus into
            /// Parameters, from where ApplyParametersToDataProvider forwards them to the provider.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.StartDate = _startDate.EditValue.Value;
                _dataView.EndDate = _endDate.EditValue.Value;
                _dataView.CashCode = _cashCode.Code;
                _dataView.PartnerCode = _partner.Code;
                _dataView.EmployeeCode = _employee.Code;
                _dataView.DocState = _docState.Code;
            }
        }
    }
}
