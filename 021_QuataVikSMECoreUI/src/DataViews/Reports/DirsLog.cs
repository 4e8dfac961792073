/*
 * Lists the change history of directory entries, narrowed by an operation date period, a directory
 * type and a user. The constructor registers the four parameters and builds the columns.
 * SetColumnsProperties hides the id and description columns and sorts on Date. DialogSupported is
 * true, so CreateDialog supplies the nested dialog. The dialog fills its controls from the current
 * parameters or leaves them blank, validates the period, and writes the values back in
 * ApplyParams. ApplyParametersToDataProvider then turns those values into the provider's Param:
 * the type code becomes a byte rendered as text, and the user name becomes a cached user id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using QuataVik.SME.Client.Data.Reports;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Documents;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Core.UI.DataViews.Reports
{
    [DataView(Common.SmartEnums.DataProviderTypeSE.DirsLogConst)]
    public class DirsLog: DataView<DirsLogDataProvider.DataRow, DirsLogDataProvider.Param>
    {
        

        public DirsLog()
        {
            DataProvider = new DirsLogDataProvider(Settings.CreateApiClient());
            AddParameter("OpStartDate", Common.Resources.DatePeriodBegin, Settings.HostingEnvironment.DateBegin, "dd/MM/yy", true);
            AddParameter("OpEndDate", Common.Resources.DatePeriodEnd, Settings.HostingEnvironment.DateEnd, "dd/MM/yy", true);
            // The type parameter starts blank and takes its choices from the DirectoryTypeSE smart
            // enum.
            AddParameter("DirType", Common.Resources.TypeWord, "", "", true, new SmartEnum(typeof(DirectoryTypeSE)));
            AddParameter("UserName", Common.Resources.User, "", "", true);
            FillColumnsFromDataProvider();
        }

        protected override void SetColumnsProperties()
        {
            base.SetColumnsProperties();
            // These columns are filled by the provider but hidden from the grid.
            Columns["UserID"].Visible = false;
            Columns["DirID"].Visible = false;
            Columns["ChangeDescription"].Visible = false;
            Columns.AddSorting("Date", false);
        }

        public override bool DialogSupported => true;

        public override string HelpId => "Admintools_DirectoriesHistory";
      

        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            // The dialog reads and writes this view's parameters through the Param* properties.
            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.OpStartDate = ParamOpStartDate;
            ParametersProvider.OpEndDate = ParamOpEndDate;
            // The selected type code is read as a byte (blank gives 0) and passed on as text.
            ParametersProvider.DirType = ParamDirType.ConvertSelected<byte>().ToString();
            // The name is looked up in the cached user list. An empty or unknown name finds no
            // user, so -1 is sent as the user id.
            ParametersProvider.UserId = Settings.CoreCacheService.User.GetItemByName(ParamUserName)?.UserId ?? -1;
        }


        
        /// <summary>
        /// Each Param* property is a typed view over one entry of Parameters. The keys must match
        /// the names registered in the constructor.
        /// </summary>
        public DateOnly? ParamOpStartDate { set => Parameters["OpStartDate"].Value = value; get=>(DateOnly?)Parameters["OpStartDate"].Value; }
        public DateOnly? ParamOpEndDate { set => Parameters["OpEndDate"].Value = value; get => (DateOnly?)Parameters["OpEndDate"].Value; }
        public string ParamDirType { set => Parameters["DirType"].Value = value; get => Convert.ToString(Parameters["DirType"].Value); }
        public string ParamUserName { set => Parameters["UserName"].Value = value; get => Convert.ToString(Parameters["UserName"].Value); }

        /// <summary>
        /// Parameter dialog for DirsLog that edits the view's four parameters directly through its
        /// Param* properties.
        /// </summary>
        class DataViewDialog : DataViewParametersDialogWindow
        {
            readonly DirsLog _dataView;
            readonly DateEditControl _opStartDate;
            readonly DateEditControl _opEndDate;
            readonly DropDownControl _dirType;
            readonly DropDownControl _userName;
            
            public DataViewDialog(DirsLog dataView, bool useParamValues, bool isRefreshMode) : base(dataView,null)
            {
                _dataView = dataView;
                Caption = _dataView.Caption;
                //----------- Дата    ------------------------
                var datesGroup = AddHorizontalLayoutGroup();
                // The store-values button is added only when the dialog is opened for a first load
                // and not for a refresh.
                if (!isRefreshMode)
                    AddStoreValuesButton(datesGroup);
                _opStartDate = AddDateControl(datesGroup, "OpStartDate", Common.Resources.OperationDatePeriod, false, false, !useParamValues);
                // When useParamValues is false, both dates start empty instead of taking the
                // view's current period.
                _opStartDate.EditValue = !useParamValues ? null : dataView.ParamOpStartDate;

                _opEndDate = AddDateControl(datesGroup, "OpEndDate", string.Empty, false, false, !useParamValues);
                _opEndDate.EditValue = !useParamValues ? null : dataView.ParamOpEndDate;

                // The special-date button is bound to both date controls so it can set the whole
                // period at once.
                AddSpecialDateButton(datesGroup, _opStartDate, _opEndDate);

                //----------- Вид справочника    ------------------------
                var ids = Settings.ServiceProvider.GetRequiredService<Common.Helpers.IPODefinitionHelper>().GetLoggablePOTypes().ConvertAll(p => p.ToString());
                // The type list is limited to the loggable types reported by the
                // IPODefinitionHelper from the service provider, converted to strings before they
                // are passed to the SmartEnum.
                _dirType = AddDropDownControl("DirType", Common.Resources.TypeWord, new SmartEnum(typeof(DirectoryTypeSE), ids, false, '0', true), false, false, !useParamValues,
                        true, -1);
                
                // An empty code leaves the type unselected, which the view later sends as type 0.
                _dirType.Code = useParamValues ? dataView.ParamDirType : "";
                //----------- Пользователь    ------------------------
                _userName = AddDropDownControl("UserName", Common.Resources.User, new UsersFilter(), false, false, true, true );
                // The user drop-down takes its choices from UsersFilter and starts empty unless
                // parameter values are used.
                _userName.Code = useParamValues ? dataView.ParamUserName : string.Empty;
            }
            
            /// <summary>
            /// Both flags are ignored here; all four control values are always copied back into the
            /// view's parameters.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.ParamOpStartDate = _opStartDate.EditValue;
                _dataView.ParamOpEndDate = _opEndDate.EditValue;
                _dataView.ParamDirType = _dirType.Code;
                _dataView.ParamUserName = _userName.Code;                
            }

            /// <summary>
            /// Base validation runs first, then the check that the start date does not follow the
            /// end date. Any exception from either step goes to the error handler and marks the
            /// input invalid.
            /// </summary>
            protected override void DialogValidation(DialogWindowValidationArgs args)
            {
                try
                {
                    base.DialogValidation(args);
                    ValidationService.ValidateWrongPeriod(_opStartDate.EditValue, _opEndDate.EditValue, true);
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex);
                    args.isValid = false;
                    return;
                }
            }
        }
    }
}
