/*
 * Reports the document history log, filtered by document date, operation date, document type and
 * user. The constructor registers six named parameters: the document period defaults to the
 * session date range and the operation period starts empty. The nested dialog edits these
 * parameters in a fixed layout. Before loading, ApplyParametersToDataProvider copies the values
 * into the provider, converting the selected types to short codes and the user name to an id. Each
 * load hides internal columns and, if no sort is set, orders rows by date and document fields.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Reports;
using System;
using CommonResources = QuataVik.SME.Common.Resources;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.DataViews.Reports
{
    [DataView(DataProviderTypeSE.DocsLogConst)]
    public class DocsLog : DataView<DocsLogDataProvider.DataRow, DocsLogDataProvider.Param>
    {
        #region [data view creation and binding]
        public DocsLog()
           : base()
        {
            DataProvider = new DocsLogDataProvider(TradeSettings.CreateTradeClient());

            // The Param properties below index Parameters by these keys, so renaming a key means
            // changing both places.
            base.AddParameter("DocStartDate", Resources.DatePeriodBegin, HostingEnvironment.DateBegin);
            base.AddParameter("DocEndDate", Resources.DatePeriodEnd, HostingEnvironment.DateEnd);
            base.AddParameter("OpStartDate", Resources.OperationDatePeriodBegin, null);
            base.AddParameter("OpEndDate", Resources.OperationDatePeriodEnd, null);
            // DocType and UserName start as empty strings, and DocType is given a document-type
            // drop-down source.
            base.AddParameter("DocType", Resources.TypeWord, "", @"", true, new Core.UI.DropDowns.DocumentType());
            base.AddParameter("UserName", Resources.User, "", @"", true);

            FillColumnsFromDataProvider();
        }

        /// <summary>
        /// Код страницы помощи.
        /// </summary>
        public override string HelpId
        {
            get
            {
                return "AdminTools_DocumentsHistory";
            }
        }

        /// <summary>
        /// Поддержка диалогового окна при создании нового Data.View. По умолчанию <b>TRUE</b>.
        /// Объекты, для которых необходим диалог, необходимо переопределить.
        /// </summary>
        public override bool DialogSupported
        {
            get { return true; }
        }

        /// <summary>
        /// Editing is allowed exactly when AllowOperation is, rather than by a fixed value.
        /// </summary>
        public override bool AllowEdit
        {
            get { return AllowOperation; }
        }

        public override bool AllowDocumentHistory
        {
            get { return true; }
        }

        public override bool AllowExport
        {
            get { return true; }
        }

        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            // Returns the nested dialog, so the parameters are edited in the layout defined below.
            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }
        #endregion

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.DocStartDate = ParamDocStartDate;
            ParametersProvider.DocEndDate = ParamDocEndDate;
            ParametersProvider.OpStartDate = ParamOpStartDate;
            ParametersProvider.OpEndDate = ParamOpEndDate;
            // The multi-select string is converted to short codes through ConvertSelected<short>,
            // and the result is handed to the provider as text.
            ParametersProvider.DocType = ParamDocType.ConvertSelected<short>().ToString();
            // When GetItemByName does not resolve the name, the null-conditional and coalesce give
            // UserId -1 instead of a null reference.
            ParametersProvider.UserId = CoreCacheService.User.GetItemByName(ParamUserName)?.UserId ?? -1;
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);

            // The five-level default order is Date, then DocDate, OrderNum, DocType and DocNum,
            // all ascending. It is applied only when the user has no sort.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("Date", DevExpress.Data.ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("DocDate", DevExpress.Data.ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("OrderNum", DevExpress.Data.ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("DocType", DevExpress.Data.ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("DocNum", DevExpress.Data.ColumnSortOrder.Ascending);
            }

            // These columns are hidden on every load, whatever the sorting state.
            dvp.Set_ColumnVisible("UserID", false);
            dvp.Set_ColumnVisible("State", false);
            dvp.Set_ColumnVisible("DocTypeCode", false);
            dvp.Set_ColumnVisible("ISN", false);
        }

        #region [parameters]
        /// <summary>Начало расчетного периода. Параметр</summary>
        public Nullable<DateOnly> ParamDocStartDate
        {
            // The cast requires the stored value to be a DateOnly or null. OpStartDate and
            // OpEndDate are registered with null.
            get { return (Nullable<DateOnly>)Parameters[@"DocStartDate"].Value; }
            set { Parameters[@"DocStartDate"].Value = value; }
        }

        /// <summary>Конец расчетного периода. Параметр</summary>
        public Nullable<DateOnly> ParamDocEndDate
        {
            get { return (Nullable<DateOnly>)Parameters[@"DocEndDate"].Value; }
            set { Parameters[@"DocEndDate"].Value = value; }
        }

        /// <summary>Начало по дате операции. Параметр</summary>
        public Nullable<DateOnly> ParamOpStartDate
        {
            get { return (Nullable<DateOnly>)Parameters[@"OpStartDate"].Value; }
            set { Parameters[@"OpStartDate"].Value = value; }
        }

        /// <summary>Окончание по дате операции. Параметр</summary>
        public Nullable<DateOnly> ParamOpEndDate
        {
            get { return (Nullable<DateOnly>)Parameters[@"OpEndDate"].Value; }
            set { Parameters[@"OpEndDate"].Value = value; }
        }

        /// <summary>Тип документа. Параметр</summary>
        public string ParamDocType
        {
            // Convert.ToString turns a null value into an empty string, so this getter returns ""
            // rather than null.
            get { return Convert.ToString(Parameters[@"DocType"].Value); }
            set { Parameters[@"DocType"].Value = value; }
        }

        /// <summary>Код пользователя. Параметр</summary>
        public string ParamUserName
        {
            get { return Convert.ToString(Parameters[@"UserName"].Value); }
            set { Parameters[@"UserName"].Value = value; }
        }
        #endregion

        #region [extensions]
        /// <summary>
        /// Настроил диалог типографски правильным порядком элементов управления.
        /// </summary>
        private class DataViewDialog : DataViewParametersDialogWindow
        {
            /// <summary>
            /// The owning view: ApplyParams writes the control values back into its Param
            /// properties.
            /// </summary>
            private readonly DocsLog _dataView;
            private readonly Core.UI.Controls.DateEditControl _docStartDate;
            private readonly Core.UI.Controls.DateEditControl _docEndDate;
            private readonly Core.UI.Controls.DateEditControl _opStartDate;
            private readonly Core.UI.Controls.DateEditControl _opEndDate;
            private Core.UI.Controls.MultiSelectDropDownControl _docType;
            private readonly Core.UI.Controls.DropDownControl _userName;

            /// <summary>
            /// useParamValues chooses between the view's current parameters and the defaults. The
            /// defaults are the session date range, no operation dates, no type and no user.
            /// </summary>
            public DataViewDialog(DocsLog dataView, bool useParamValues, bool isRefreshMode)
                : base(dataView)
            {
                _dataView = dataView;
                Caption = _dataView.Caption;

                var group = AddHorizontalLayoutGroup();
                // In refresh mode the store-values button is left out.
                if (!isRefreshMode)
                {
                    AddStoreValuesButton(group);
                }

                // The period caption is set only on the start control, while each control gets its
                // own captionForStoreValue.
                _docStartDate = AddDateControl(group, "DocStartDate", CommonResources.DatePeriod, captionForStoreValue: CommonResources.DatePeriodBegin);
                _docStartDate.EditValue = useParamValues ? dataView.ParamDocStartDate : HostingEnvironment.DateBegin;
                _docEndDate = AddDateControl(group, "DocEndDate", "", captionForStoreValue: CommonResources.DatePeriodEnd);
                _docEndDate.EditValue = useParamValues ? dataView.ParamDocEndDate : HostingEnvironment.DateEnd;
                AddSpecialDateButton(group, _docStartDate, _docEndDate);

                group = AddHorizontalLayoutGroup();
                _opStartDate = AddDateControl(group, "OpStartDate", CommonResources.OperationDatePeriod);
                _opStartDate.EditValue = useParamValues ? dataView.ParamOpStartDate : null;
                _opEndDate = AddDateControl(group, "OpEndDate", "");
                _opEndDate.EditValue = useParamValues ? dataView.ParamOpEndDate : null;
                AddSpecialDateButton(group, _opStartDate, _opEndDate);

                // These control names come from nameof of the Param properties, so they are
                // ParamDocType and ParamUserName. The date controls, by contrast, are named after
                // the parameter keys.
                _docType = AddMultiSelectDropDownControl(nameof(_dataView.ParamDocType), CommonResources.TypeWord, new Core.UI.DropDowns.DocumentType());
                _docType.SelectedString = useParamValues ? _dataView.ParamDocType : string.Empty;

                _userName = AddDropDownControl(nameof(_dataView.ParamUserName), CommonResources.User, new UsersFilter());
                _userName.Code = useParamValues ? dataView.ParamUserName : string.Empty;
            }

            /// <summary>
            /// Copies every control's value back whatever the flags are. The values then reach the
            /// provider through ApplyParametersToDataProvider.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.ParamDocStartDate = _docStartDate.EditValue;
                _dataView.ParamDocEndDate = _docEndDate.EditValue;
                _dataView.ParamOpStartDate = _opStartDate.EditValue;
                _dataView.ParamOpEndDate = _opEndDate.EditValue;
                _dataView.ParamDocType = _docType.SelectedString;
                _dataView.ParamUserName = _userName.Code;
            }

            /// <summary>
            /// Both periods are checked after the base checks. The first exception is reported
            /// through the error handler and marks the dialog invalid, and the checks after it are
            /// skipped.
            /// </summary>
            protected override void DialogValidation(DialogWindowValidationArgs args)
            {
                try
                {
                    base.DialogValidation(args);
                    ValidationService.ValidateWrongPeriod(_docStartDate.EditValue, _docEndDate.EditValue);
                    ValidationService.ValidateWrongPeriod(_opStartDate.EditValue, _opEndDate.EditValue);
                }
                catch (Exception e)
                {
                    Settings.ErrorHandler(e);
                    args.isValid = false;
                    return;
                }
            }
        }
        #endregion
    }
}
