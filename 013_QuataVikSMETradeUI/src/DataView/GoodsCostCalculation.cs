/*
 * A report data view that shows the cost calculation for the goods of one purchase document. The
 * user first fills a dialog with a period, a partner, a document owner and three check boxes that
 * choose which sum columns to show. When the dialog's BeforeApplyParam runs, it opens a journal of
 * processed income documents filtered by those values; the document picked there becomes BaseISN,
 * and its report caption becomes AdditionalCaption. ApplyParametersToDataProvider passes the key
 * and the three flags to the data provider. BeforeLoadData then titles the sum columns with the
 * document's description and shows each group of columns only when its flag and the global cost
 * setting are both on.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Common.SMO;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using System.Text;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Parameters;


namespace QuataVik.SME.Trade.UI.DataView
{
    [DataView(10043)]
    public class GoodsCostCalculation : TradeDataView<GoodsCostCalculationDataProvider.DataRow, GoodsCostCalculationDataProvider.Param>
    {
        /// <summary>
        /// Registers the five parameters with their defaults: no document (Guid.Empty), all three
        /// flags false and an empty caption. The properties below read and write these entries by
        /// the same nameof keys, so a property and its registration must be renamed together.
        /// </summary>
        public GoodsCostCalculation()
        {
            DataProvider = new GoodsCostCalculationDataProvider(TradeSettings.CreateTradeClient());
            AddParameter(nameof(BaseISN), Trade.Common.Resources.ShowAvailables, Guid.Empty, string.Empty, true);
            AddParameter(nameof(ShowSums), Trade.Common.Resources.ShowNCCSumma, false, string.Empty, true);
            AddParameter(nameof(ShowSumsWithVAT), Trade.Common.Resources.ShowNCCSummaWithVAT, false, string.Empty, true);
            AddParameter(nameof(ShowCurrSums), Trade.Common.Resources.ShowCurrSumma, false, string.Empty, true);
            AddParameter(nameof(AdditionalCaption), Trade.Common.Resources.AdditionalCaption, string.Empty, string.Empty, true);
            FillColumnsFromDataProvider();
        }
        
        public override string HelpId => "Cost_Calculation_Report";
        
        public override LoadIndication LoadingIndication => LoadIndication.None;
        
        /// <summary>
        /// Key of the selected document. Guid.Empty means none has been chosen yet, and Caption and
        /// DialogSupported both branch on that. The direct cast needs the stored value to be a
        /// Guid.
        /// </summary>
        public Guid BaseISN
        {
            get { return (Guid)Parameters[nameof(BaseISN)].Value; }
            set { Parameters[nameof(BaseISN)].Value = value; }
        }

        /// <summary>
        /// Convert.ToBoolean turns a null parameter value into false, so an unset flag hides its
        /// columns.
        /// </summary>
        public bool ShowSums
        {
            get { return Convert.ToBoolean(Parameters[nameof(ShowSums)].Value); }
            set { Parameters[nameof(ShowSums)].Value = value; }
        }

        public bool ShowSumsWithVAT
        {
            get { return Convert.ToBoolean(Parameters[nameof(ShowSumsWithVAT)].Value); }
            set { Parameters[nameof(ShowSumsWithVAT)].Value = value; }
        }

        public bool ShowCurrSums
        {
            get { return Convert.ToBoolean(Parameters[nameof(ShowCurrSums)].Value); }
            set { Parameters[nameof(ShowCurrSums)].Value = value; }
        }

        /// <summary>
        /// The value is only used to build Caption. It is not sent to the data provider.
        /// </summary>
        public string AdditionalCaption
        {
            get { return (string)Parameters[nameof(AdditionalCaption)].Value; }
            set { Parameters[nameof(AdditionalCaption)].Value = value; }
        }

        /// <summary>
        /// Before a document is chosen, this returns the generic report name. Afterwards, the
        /// header resource is formatted with AdditionalCaption, so a null caption is formatted as
        /// empty text.
        /// </summary>
        public override string Caption
        {
            get
            {
                if (BaseISN == Guid.Empty)
                {
                    return Trade.Common.Resources.GoodsCostCalculation;
                }
                return string.Format(Trade.Common.Resources.GoodsCostCalculationHeader, AdditionalCaption);
            }
        }

        public override bool AllowView => true;
        
        public override bool AllowEdit => base.AllowOperation;
        
        /// <summary>
        /// The parameters dialog is offered only while no document is bound. Once BeforeApplyParam
        /// has set BaseISN, this becomes false.
        /// </summary>
        public override bool DialogSupported => BaseISN == Guid.Empty;
        
        /// <summary>
        /// Runs with BaseISN already set and asks the server for the document's type, date and
        /// number as a single string. That string prefixes the captions of the three sum columns.
        /// </summary>
        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);

            var doc = TradeSettings.CreateTradeClient().CommonServices.GetDocumentDescription(BaseISN, SME.Common.Constants.Common.DocumentDescriptionMode.TypeDateNum);

            dvp.Set_ColumnCaption(nameof(GoodsCostCalculationDataProvider.DataRow.Summ), $"{doc}, {Trade.Common.Resources.SumNCC}{Trade.Common.Resources.WithoutNDS}");
            dvp.Set_ColumnCaption(nameof(GoodsCostCalculationDataProvider.DataRow.VATSumm), $"{doc}, {Trade.Common.Resources.SumNCC}{Trade.Common.Resources.WithNDS}");
            // The currency caption inserts the currency code read from the parameters service into
            // the SummCurrIso resource.
            dvp.Set_ColumnCaption(nameof(GoodsCostCalculationDataProvider.DataRow.CURSumm), $"{doc}, {string.Format(Trade.Common.Resources.SummCurrIso, Trade.Common.Parameters.ParametersExtensions.MTCurr(Core.UI.Settings.ParametersService))}");

            // Each group of four columns depends on its own flag and on the global "show goods
            // cost" setting. For example, with ShowSums true, ShowSumsWithVAT false and the
            // setting on, Cost, Summ, Total and GoodUnitCost are visible and the four VAT columns
            // are hidden. With the setting off, all twelve columns are hidden whatever the flags
            // say.
            dvp.Set_ColumnVisible(nameof(GoodsCostCalculationDataProvider.DataRow.Cost), ShowSums && Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Core.UI.Settings.ParametersService));
            dvp.Set_ColumnVisible(nameof(GoodsCostCalculationDataProvider.DataRow.Summ), ShowSums && Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Core.UI.Settings.ParametersService));
            dvp.Set_ColumnVisible(nameof(GoodsCostCalculationDataProvider.DataRow.Total), ShowSums && Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Core.UI.Settings.ParametersService));
            dvp.Set_ColumnVisible(nameof(GoodsCostCalculationDataProvider.DataRow.GoodUnitCost), ShowSums && Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Core.UI.Settings.ParametersService));

            dvp.Set_ColumnVisible(nameof(GoodsCostCalculationDataProvider.DataRow.VATCost), ShowSumsWithVAT && Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Core.UI.Settings.ParametersService));
            dvp.Set_ColumnVisible(nameof(GoodsCostCalculationDataProvider.DataRow.VATSumm), ShowSumsWithVAT && Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Core.UI.Settings.ParametersService));
            dvp.Set_ColumnVisible(nameof(GoodsCostCalculationDataProvider.DataRow.TotalVAT), ShowSumsWithVAT&& Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Core.UI.Settings.ParametersService));
            dvp.Set_ColumnVisible(nameof(GoodsCostCalculationDataProvider.DataRow.GoodUnitCostVAT), ShowSumsWithVAT && Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Core.UI.Settings.ParametersService));

            dvp.Set_ColumnVisible(nameof(GoodsCostCalculationDataProvider.DataRow.CURCost), ShowCurrSums && Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Core.UI.Settings.ParametersService));
            dvp.Set_ColumnVisible(nameof(GoodsCostCalculationDataProvider.DataRow.CURSumm), ShowCurrSums && Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Core.UI.Settings.ParametersService));
            dvp.Set_ColumnVisible(nameof(GoodsCostCalculationDataProvider.DataRow.TotalCUR), ShowCurrSums && Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Core.UI.Settings.ParametersService));
            dvp.Set_ColumnVisible(nameof(GoodsCostCalculationDataProvider.DataRow.GoodUnitCostCUR), ShowCurrSums && Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Core.UI.Settings.ParametersService));
        }
        
        /// <summary>
        /// The title is the single Caption line, ending in the newline that AppendLine adds.
        /// </summary>
        public override string ReportTitle()
        {
            var builder = new StringBuilder();
            builder.AppendLine(Caption);
            return builder.ToString();
        }
        
        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }

        /// <summary>
        /// Only the document key and the three column flags reach the provider. The dialog's
        /// period, partner and owner serve only to filter the document journal in BeforeApplyParam.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.BaseISN = BaseISN;
            ParametersProvider.ShowSums = ShowSums;
            ParametersProvider.ShowSumsWithVAT = ShowSumsWithVAT;
            ParametersProvider.ShowCurrSums = ShowCurrSums;
        }

        /// <summary>
        /// A parameters dialog whose date, partner and owner fields never become report parameters.
        /// They filter the document picker, and the check boxes feed the three Show flags.
        /// </summary>
        private class DataViewDialog : DataViewParametersDialogWindow
        {
            private readonly GoodsCostCalculation _dataView;
            
            private DateEditControl _startDate, _endDate;
            private DropDownControl _partnerCode, _docOwner;
            private CheckEditExt _showSums, _showSummWithVAT, _showCurrSumms;

            public DataViewDialog(GoodsCostCalculation dataView, bool useParamValues, bool isRefreshMode) : base(dataView)
            {
                _dataView = dataView;
                Caption = dataView.Caption;
                HelpId = dataView.HelpId;

                // The button that stores values is added only when the dialog is not in refresh
                // mode.
                LayoutGroupExt topGroup = AddHorizontalLayoutGroup(null, LayoutGroupView.Group);
                if (!isRefreshMode)
                {
                    AddStoreValuesButton(topGroup);
                }

                // The period starts from the hosting environment's current date range, whatever
                // was used before.
                _startDate = AddDateControl(topGroup, nameof(SMEParam.DateBegin), QuataVik.SME.Common.Resources.DatePeriod, false, true, !useParamValues, QuataVik.SME.Common.Resources.DatePeriodBegin);
                _startDate.EditValue = Settings.HostingEnvironment.DateBegin;
                _endDate = AddDateControl(topGroup, nameof(SMEParam.DateEnd), "", false, true, !useParamValues, QuataVik.SME.Common.Resources.DatePeriodEnd);
                _endDate.EditValue = Settings.HostingEnvironment.DateEnd;
                AddSpecialDateButton(topGroup, _startDate, _endDate);

                _partnerCode = AddDropDownControl(nameof(MTParam.PartnerCode), QuataVik.SME.Common.Resources.Partner, new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption), false, false, !useParamValues);
                _partnerCode.Code = string.Empty;

                _docOwner = AddDropDownControl(nameof(StoreReportParamsDataProvider.Param.DocOwner), QuataVik.SME.Common.Resources.DocOwner, new UsersFilter());

                // Admins, and every user when the setting does not deny access to other owners'
                // documents, start with no owner filter. Any other user is locked to their own
                // user name, so the journal lists only documents owned by that name.
                if (Core.UI.Settings.LoginService.IsAdmin || !Core.UI.Settings.ParametersService.DenyAccessToOtherOwnerDocs())
                {
                    _docOwner.Code = string.Empty;
                }
                else
                {
                    _docOwner.Code = Core.UI.Settings.LoginService.UserName;
                    _docOwner.IsReadOnly = true;
                }

                AddLine();

                // When the global setting forbids showing goods cost, all three boxes are
                // unchecked and read-only. Otherwise a box starts checked only if useParamValues
                // is true and the view's flag is set. For example, with the setting on,
                // useParamValues false and ShowSums true, the box still starts unchecked.
                var allowShowSums = Core.UI.Settings.ParametersService.ShowGoodsCostInReportsAndDocs();

                _showSums = AddBooleanControl("ShowSumms", Trade.Common.Resources.ShowNCCSumma, allowShowSums);
                _showSums.IsChecked = allowShowSums && useParamValues && _dataView.ShowSums;
                _showSums.IsReadOnly = !allowShowSums;
                _showSummWithVAT = AddBooleanControl("ShowSummsWithVAT", Trade.Common.Resources.ShowNCCSummaWithVAT, allowShowSums);
                _showSummWithVAT.IsChecked = allowShowSums && useParamValues && _dataView.ShowSumsWithVAT;
                _showSummWithVAT.IsReadOnly = !allowShowSums;
                _showCurrSumms = AddBooleanControl("ShowCurrSumms", string.Format(Trade.Common.Resources.ShowCurrSumma, Core.UI.Settings.ParametersService.MTCurr()), allowShowSums);
                _showCurrSumms.IsChecked = allowShowSums && useParamValues && _dataView.ShowCurrSums;
                _showCurrSumms.IsReadOnly = !allowShowSums;
            }

            /// <summary>
            /// Runs the base checks, then checks the period, then checks that its end date is still
            /// current, which sets the result. An exception from any of these steps is passed to
            /// ErrorHandler and marks the dialog invalid instead of escaping.
            /// </summary>
            protected override void DialogValidation(DialogWindowValidationArgs args)
            {
                try
                {
                    base.DialogValidation(args);

                    ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue, true);
                    
                    args.isValid = TradeDataViewParametersDialogWindow.CheckPeriodForActualness(_endDate.EditValue.Value);
                }
                catch (Exception e)
                {
                    Settings.ErrorHandler(e, true);
                    args.isValid = false;
                }
            }

            /// <summary>
            /// Collects the income document types the user may view. Each type is added at most
            /// once, and if none is allowed the journal receives an empty set.
            /// </summary>
            protected override bool BeforeApplyParam()
            {
                var documentTypes = new HashSet<short>();

                if (Settings.UserAccessService.GetDocumentPermission(DocumentTypeSE.MTIncome.Value).AllowView)
                {
                    documentTypes.Add(DocumentTypeSE.MTIncome.Value);
                }

                if (Settings.UserAccessService.GetDocumentPermission(DocumentTypeSE.MTIncomeRetail.Value).AllowView)
                {
                    documentTypes.Add(DocumentTypeSE.MTIncomeRetail.Value);
                }

                if (Settings.UserAccessService.GetDocumentPermission(DocumentTypeSE.MTIncomeImport.Value).AllowView)
                {
                    documentTypes.Add(DocumentTypeSE.MTIncomeImport.Value);
                }

                // Only processed purchase documents are listed, filtered by the dialog's period,
                // partner and owner.
                var docJournal = new DocumentsJournal(this, ReportTypesSE.PurchaseDocument, documentTypes)
                {
                    StartDate = _startDate.EditValue.Value,
                    EndDate = _endDate.EditValue.Value,
                    PartnerCode = _partnerCode.Code, 
                    DocState = DocumentStateSE.Processed.ValueUI,
                    DocOwner = _docOwner.Code
                };

                // The picker is modal, owned by the host window and centred on the screen.
                var docBrowser = new ModalBrowser(docJournal, false, true)
                {
                    Owner = (Window)Settings.HostingEnvironment,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen
                };

                // If the user confirms a row, that row's key becomes BaseISN and its report
                // caption is fetched from the server, and the method returns true. If the user
                // cancels, it returns false and leaves BaseISN and AdditionalCaption unchanged.
                if (docBrowser.Show(false))
                {
                    _dataView.BaseISN = (Guid)docJournal.KeyMember(docBrowser.SelectedRowIndex);
                    _dataView.AdditionalCaption = TradeSettings.CreateTradeClient().CommonServices.GetDocumentAdditionalCaptionForReports(_dataView.BaseISN);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Copies the three check box states to the view. Convert.ToBoolean maps a null check
            /// state to false.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.ShowSums = Convert.ToBoolean(_showSums.IsChecked);
                _dataView.ShowSumsWithVAT = Convert.ToBoolean(_showSummWithVAT.IsChecked);
                _dataView.ShowCurrSums = Convert.ToBoolean(_showCurrSumms.IsChecked);
            }
        }
    }
}
