/*
 * Shows the log of user logins to a database, filtered by a date period, a database name and a
 * user name. The four values live in the view's Parameters collection, and typed properties read
 * and write them there. A private dialog edits these values, and ApplyParametersToDataProvider
 * copies them into the provider's parameter object, turning dates into DateTime and the user name
 * into a cloud user id. Validation in the dialog rejects an invalid period before the values are
 * applied.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViewsData;
using QuataVik.SME.Core.UI.Documents;
using System;

namespace QuataVik.SME.Core.UI.DataViews.Reports
{
    /// <summary>
    /// Вид данных   Журнал входа сотрудников в базу данных. 
    /// </summary>
    [DataView(Common.SmartEnums.DataProviderTypeSE.DatabaseLogConst)]
    public class DatabaseLog : DataView<DatabaseLogDataProvider.DataRow, DatabaseLogDataProvider.Param>
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public DatabaseLog()
        {
            DataProvider = new DatabaseLogDataProvider();
            // The period defaults to the hosting environment's current range and is displayed as
            // dd/MM/yy.
            AddParameter(nameof(DateBegin), Resources.DatePeriodBegin, Settings.HostingEnvironment.DateBegin, "dd/MM/yy", true);
            AddParameter(nameof(DateEnd), Resources.DatePeriodEnd, Settings.HostingEnvironment.DateEnd, "dd/MM/yy", true);
            AddParameter(nameof(DatabaseName), Resources.Database, string.Empty, "", true);
            AddParameter(nameof(UserName), Resources.UserName, string.Empty, "", true);
            FillColumnsFromDataProvider();
            // The process id is formatted as a whole number, using the arguments 10 and 0.
            Columns["ProcessId"].Format = DecimalExtension.GetNumberFormat((short)10, (short)0);
            // Login dates are shown with seconds, since several events can fall within the same
            // day.
            Columns["Date"].Format = "dd/MM/yy HH:mm:ss";
        }

        /// <inheritdoc />
        public override string Caption => Resources.UsersLoginHistory;

        /// <inheritdoc />
        public override string HelpId => "AdminTools_Users_LoginlogoutHistory";

        /// <summary>
        /// Начало периода.
        /// </summary>
        public DateOnly? DateBegin
        {
            // The parameter value is cast straight to DateOnly?, so it must hold a DateOnly or
            // null.
            get => (DateOnly?)Parameters[nameof(DateBegin)].Value;
            set => Parameters[nameof(DateBegin)].Value = value;
        }

        /// <summary>
        /// Окончание периода.
        /// </summary>
        public DateOnly? DateEnd
        {
            get => (DateOnly?)Parameters[nameof(DateEnd)].Value;
            set => Parameters[nameof(DateEnd)].Value = value;
        }

        /// <summary>
        /// Подключение.
        /// </summary>
        public string DatabaseName
        {
            // Convert.ToString turns a null parameter value into an empty string.
            get => Convert.ToString(Parameters[nameof(DatabaseName)].Value);
            set => Parameters[nameof(DatabaseName)].Value = value;
        }

        /// <summary>
        /// Пользователь.
        /// </summary>
        public string UserName
        {
            get => Convert.ToString(Parameters[nameof(UserName)].Value);
            set => Parameters[nameof(UserName)].Value = value;
        }

        /// <inheritdoc />
        public override bool DialogSupported => true;

        /// <inheritdoc />
        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }

        /// <inheritdoc />
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.DateBegin = DateBegin.ToDateTime();
            ParametersProvider.DateEnd = DateEnd.ToDateTime();
            ParametersProvider.DatabaseName = DatabaseName;
            // The user name is resolved through the user cache. When no user matches, including an
            // empty name, the id sent is -1.
            ParametersProvider.UserId = Settings.CoreCacheService.User.GetItemByName(UserName)?.CloudUserId ?? -1;
        }

        /// <summary>
        /// This dialog sets the four filter parameters. When useParamValues is false it starts from
        /// defaults: today for both dates, the login service's current database, and no user.
        /// </summary>
        private class DataViewDialog : DataViewParametersDialogWindow
        {
            private readonly DatabaseLog _dataView;
            private readonly DateEditControl _dateBegin;
            private readonly DateEditControl _dateEnd;
            private readonly DropDownControl _dbName;
            private readonly DropDownControl _userName;

            public DataViewDialog(DatabaseLog dataView, bool useParamValues, bool isRefreshMode) : base(dataView)
            {
                _dataView = dataView;
                Caption = _dataView.Caption;
                var buttonsPanel = AddHorizontalLayoutGroup();
                // The button that stores values is offered only when the dialog is not opened to
                // refresh an existing view.
                if (!isRefreshMode)
                {
                    AddStoreValuesButton(buttonsPanel);
                }

                _dateBegin = AddDateControl(buttonsPanel, nameof(DateBegin), Common.Resources.DatePeriodBegin, false, false, !useParamValues);
                _dateBegin.EditValue = useParamValues ? dataView.DateBegin : DateTime.Today.ToDateOnly();
                // The end date has an empty label because it sits in the same horizontal group,
                // right after the begin date.
                _dateEnd = AddDateControl(buttonsPanel, nameof(DateEnd), string.Empty, false, false, !useParamValues);
                _dateEnd.EditValue = useParamValues ? dataView.DateEnd : DateTime.Today.ToDateOnly();
                // The special date button fills both date controls at once.
                AddSpecialDateButton(buttonsPanel, _dateBegin, _dateEnd);
                _dbName = AddDropDownControl(nameof(DatabaseName), Common.Resources.Database, new DropDowns.Databases(""), false, false, !useParamValues, true);
                _dbName.Code = useParamValues ? dataView.DatabaseName : Settings.LoginService.Database;
                _userName = AddDropDownControl(nameof(UserName), Common.Resources.User, new DropDowns.UsersFilter(), false, false, !useParamValues, true);
                _userName.Code = useParamValues ? dataView.UserName : "";
            }

            /// <summary>
            /// The begin date, end date, database code and user code are written back to the view's
            /// parameters, which ApplyParametersToDataProvider later reads.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.DateBegin = _dateBegin.EditValue;
                _dataView.DateEnd = _dateEnd.EditValue;
                _dataView.DatabaseName = _dbName.Code;
                _dataView.UserName = _userName.Code;
            }

            protected override void DialogValidation(DialogWindowValidationArgs args)
            {
                try
                {
                    // The base validation runs first. A period check then fails when the begin and
                    // end dates are out of order, and any exception marks the dialog as invalid.
                    base.DialogValidation(args);
                    ValidationService.ValidateWrongPeriod(_dateBegin.EditValue, _dateEnd.EditValue);
                }
                catch (Exception e)
                {
                    Settings.ErrorHandler(e);
                    args.isValid = false;
                }
            }
        }
    }
}
