/*
 * Defines a report view that lists goods stock-taking documents for a date period, filtered by
 * storage and document state. The constructor attaches a trade data provider and registers four
 * named parameters. Typed properties read and write those parameters, and
 * ApplyParametersToDataProvider copies them into the provider before loading. A nested dialog
 * edits the same parameters: it opens only when the user has an available storage, starts either
 * from the view's current values or from defaults, checks the period, and writes its control
 * values back through the view's properties.
 */
using DevExpress.Xpf.LayoutControl;
using System;
using System.Windows;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Common.Extensions;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.UI.DropDown;
using DataRow = QuataVik.SME.Trade.Client.Data.Reports.GoodsStockTakingListDataProvider.DataRow;
using Param = QuataVik.SME.Trade.Client.Data.Reports.GoodsStockTakingListDataProvider.Param;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView
{
    [DataView(10046)]
    public class GoodsStockTakingList : TradeDataView<DataRow, Param>
    {
        public GoodsStockTakingList()
        {
            DataProvider =
                new QuataVik.SME.Trade.Client.Data.Reports.GoodsStockTakingListDataProvider(TradeSettings.
                    CreateTradeClient());

            // The StartDate, EndDate, Storage and DocState properties below look up these
            // parameters by these exact names, so any rename must change both places.
            AddParameter("StartDate", Resources.DatePeriodBegin, HostingEnvironment.DateBegin, "dd/MM/yy", true, null);
            AddParameter("EndDate", Resources.DatePeriodEnd, HostingEnvironment.DateEnd, "dd/MM/yy", true, null);
            // Storage and DocState start as empty strings here. The dialog constructor supplies
            // their working defaults when it does not reuse parameter values.
            AddParameter("Storage", Resources.Storage, "", "", true, null);
            AddParameter("DocState", Resources.State, "", "", true, null);

            // This runs after DataProvider has been assigned above.
            FillColumnsFromDataProvider();
        }

        public override LoadIndication LoadingIndication
        {
            get { return LoadIndication.Always; }
        }

        public override string HelpId
        {
            get { return "Purchases_Reports_InventoryJournal"; }
        }

        public override bool DialogSupported
        {
            get { return true; }
        }

        /// <summary>
        /// Editing and deletion depend on AllowOperation, while viewing, preview and document
        /// history are always offered.
        /// </summary>
        public override bool AllowEdit
        {
            get { return AllowOperation; }
        }

        public override bool AllowView
        {
            get { return true; }
        }

        public override bool AllowPreview
        {
            get { return true; }
        }

        public override bool AllowDelete
        {
            get { return AllowOperation; }
        }

        public override bool AllowDocumentHistory
        {
            get { return true; }
        }

        public override string Caption
        {
            get
            {
                // The caption is built from the report title, a space, the formatted start date, "
                // - " and the formatted end date.
                return TradeResources.GoodsStockTakingRep +
                       " " + StartDate.FormatDDMMYY() + " - " + EndDate.FormatDDMMYY();
            }
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);

            // These four columns are hidden from the grid but stay in the loaded rows.
            dvp.Set_ColumnVisible("ISN", false);
            dvp.Set_ColumnVisible("DocType", false);
            dvp.Set_ColumnVisible("DocState", false);
            dvp.Set_ColumnVisible("UnitCode", false);
            // The default order is applied only when the grid is unsorted, so a sort the user
            // chose survives a reload. DocDate is set before DocNum, and DocNum orders documents
            // that share a date.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("DocDate",
                    DevExpress.Data.ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("DocNum",
                    DevExpress.Data.ColumnSortOrder.Ascending);
            }
        }

        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            // A new trade client is created just for this check. If the user has no available
            // storage, a warning naming the user is shown and null is returned, so no dialog
            // opens.
            if (!TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableStorage())
            {
                MessageBox.Show(string.Format(Resources.AccessToStoragesDenied,
                    LoginService.UserName),
                    ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                return null;
            }
            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }

        protected override void ApplyParametersToDataProvider()
        {
            base.ApplyParametersToDataProvider();

            // Both dates are unwrapped from DateOnly? here, so both parameters must hold a value
            // when this runs.
            ParametersProvider.StartDate = StartDate.Value;
            ParametersProvider.EndDate = EndDate.Value;
            ParametersProvider.DocState = DocState;
            ParametersProvider.Storage = Storage;
        }

        public DateOnly? StartDate
        {
            get { return (DateOnly?)this.Parameters["StartDate"].Value; }
            set { this.Parameters["StartDate"].Value = value; }
        }

        public DateOnly? EndDate
        {
            get { return (DateOnly?)this.Parameters["EndDate"].Value; }
            set { this.Parameters["EndDate"].Value = value; }
        }

        public string DocState
        {
            // Convert.ToString turns a null parameter value into an empty string, so this getter
            // never returns null.
            get { return Convert.ToString(this.Parameters["DocState"].Value); }
            set { this.Parameters["DocState"].Value = value; }
        }

        public string Storage
        {
            get { return Convert.ToString(this.Parameters["Storage"].Value); }
            set { this.Parameters["Storage"].Value = value; }
        }

        #region DataViewDialog

        /// <summary>
        /// Edits the four parameters of the owning view. The base class receives the same view
        /// instance.
        /// </summary>
        private class DataViewDialog : DataViewParametersDialogWindow
        {
            private readonly GoodsStockTakingList _dataView;
            private DateEditControl _startDate;
            private DateEditControl _endDate;
            private DropDownControl _docState;
            private DropDownControl _storage;

            public DataViewDialog(GoodsStockTakingList dataView, bool useParamValues, bool isRefreshMode)
              : base(dataView)
            {
                _dataView = dataView;
                Caption = TradeResources.GoodsStockTakingRep;

                LayoutGroupExt horizontalDateLayoutGroup = AddHorizontalLayoutGroup();

                // The store-values button is added only when the dialog is not opened in refresh
                // mode.
                if (!isRefreshMode)
                {
                    AddStoreValuesButton(horizontalDateLayoutGroup);
                }

                _startDate = AddDateControl(horizontalDateLayoutGroup, "StartDate", CommonResources.DatePeriod,
                    false, true, !useParamValues, CommonResources.DatePeriodBegin, false, "");
                // When useParamValues is true, the view's current start date is shown. Otherwise
                // the hosting environment's period start is used, the same default the parameter
                // got in the view's constructor.
                _startDate.EditValue = useParamValues ? dataView.StartDate : HostingEnvironment.DateBegin;

                _endDate = AddDateControl(horizontalDateLayoutGroup, "EndDate", "",
                    false, true, !useParamValues, CommonResources.DatePeriodEnd, false, "");
                _endDate.EditValue = useParamValues ? dataView.EndDate : HostingEnvironment.DateEnd;

                AddSpecialDateButton(horizontalDateLayoutGroup, _startDate, _endDate);

                LayoutGroupExt verticalLayoutGroup = AddVerticalLayoutGroup();

                _storage = AddDropDownControl(verticalLayoutGroup, "Storage", CommonResources.Storage,
                    new Storages(null, true), false, false, !useParamValues, true, -1, "",
                    LayoutItemLabelPosition.Left, false, "");
                _storage.Code = useParamValues ? dataView.Storage : string.Empty;

                _docState = AddDropDownControl(verticalLayoutGroup, "DocState", CommonResources.State, new DocumentState(),
                    false, false, !useParamValues, true, -1, "",
                    LayoutItemLabelPosition.Left, false, "");
                // Without reused values, the state filter defaults to DraftOrProcessed, and the
                // storage filter defaults to an empty code.
                _docState.Code = useParamValues ? dataView.DocState : DocumentStateSE.DraftOrProcessed.ValueUI;
            }

            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                // Both arguments are ignored. The four control values are always copied back
                // through the view's properties, which write them into the named parameters.
                _dataView.StartDate = _startDate.EditValue;
                _dataView.EndDate = _endDate.EditValue;
                _dataView.DocState = _docState.Code;
                _dataView.Storage = _storage.Code;
            }

            protected override void DialogValidation(DialogWindowValidationArgs args)
            {
                try
                {
                    base.DialogValidation(args);

                    // Any exception thrown in this block is passed to ErrorHandler by the catch
                    // below, and the dialog is then marked invalid.
                    ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue, true);
                    // The result of the actualness check on the end date becomes the final
                    // validity. If the end date is empty, .Value throws, and the catch marks the
                    // dialog invalid.
                    args.isValid = TradeDataViewParametersDialogWindow.CheckPeriodForActualness(_endDate.EditValue!.Value);
                }
                catch (Exception e)
                {
                    ErrorHandler(e, true);
                    args.isValid = false;
                }
            }
        }

        #endregion

    }
}
