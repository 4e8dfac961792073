/*
 * Collects a date range, a cash desk, department and cashier numbers, a transaction type and an X
 * or Z report type, then prints a fiscal report on the cash desk's ECR during dialog validation.
 * Each combo box shows the keys of a dictionary, and the chosen key is looked up again to get the
 * enum value sent to the device. Validation goes in this order: look up the cash desk row, check
 * its operator credentials, initialize the ECR, connect, log in, and print. A finally block undoes
 * only the connect and login steps that actually succeeded. Choosing a Z report locks the
 * department and transaction-type fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using QuataVik.ECRConnector;
using static QuataVik.ECRConnector.Utilities;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeCommonResources = QuataVik.SME.Trade.Common.Resources;
using QuataVik.SME.Trade.Common.Parameters;

namespace QuataVik.SME.Trade.UI.OtherWindows;

public class ECRPrintReportWindow : DialogWindow
{
    #region Data members
    private ComboBoxExt _ECRReportType;
	private ComboBoxExt _ECRTransactionType;
	private TextEditExt _ECRDepartment;
    private TextEditExt _ECRCashier;
    private DropDownControl _cashes;
    private DateEditControl _startDate;
    private DateEditControl _endDate;
    private ECR _ECR;

    /// <summary>
    /// Maps the display text to the enum value. The empty-string key is the first item, and it
    /// stands for NullReport, meaning no transaction filter.
    /// </summary>
    private Dictionary<string, FiscalReportTransactionTypes> _ECRTransactionTypes;
    private Dictionary<string, FiscalReportTypes> _ECRReportTypes;
    #endregion Data members

    #region Ctor
    public ECRPrintReportWindow(string cashDeskCode = "") : base(null)
    {
        _touchMode = CashierDisplayInfo.GetInstance().TouchMode;
        HelpId = "PrintERCReport";
        Caption = CommonResources.PrintECRReport;

        _ECRReportTypes = new Dictionary<string, FiscalReportTypes> {
            {"X", FiscalReportTypes.X},
            {"Z", FiscalReportTypes.Z},
        };

        _ECRTransactionTypes = new Dictionary<string, FiscalReportTransactionTypes> {
            {"", FiscalReportTransactionTypes.NullReport},
            {CommonResources.CashSum, FiscalReportTransactionTypes.ByCash},
            {CommonResources.PlCardSum, FiscalReportTransactionTypes.ByCard},
        };

        // In any of the four touch or sample screen modes, the OK and Cancel buttons are made 40
        // units tall.
        if (_touchMode == SmartEnums.POSScreenModesSE.TouchScreen
            || _touchMode == SmartEnums.POSScreenModesSE.TouchScreenWithFavorites
            || _touchMode == SmartEnums.POSScreenModesSE.SampleScreen
            || _touchMode == SmartEnums.POSScreenModesSE.SampleScreenWithFavorites)
        {
	        _okButton.Height = 40;
	        _cancelButton.Height = 40;
        }

        var dateLayoutGroup = AddHorizontalLayoutGroup();
        _startDate = AddDateControl(dateLayoutGroup, "DateBegin", CommonResources.DatePeriod);
        _startDate.EditValue = HostingEnvironment.CurrentDate;

        _endDate = AddDateControl(dateLayoutGroup, "DateEnd", "");
        _endDate.EditValue = HostingEnvironment.CurrentDate;

        _cashes = AddDropDownControl(
            "Cashes",
            CommonResources.Cash,
            new Cashes());
        _ECRDepartment = AddStringControl("ECRDepartment", CommonResources.SectionShort, 20);
        _ECRCashier = AddStringControl("ECRCashier", CommonResources.ECROperator, 12);
        // The handler is attached before Code is assigned below, so a change raised by that
        // assignment can fill the cashier field from the cash desk row.
        _cashes.EditValueChanged += Cashes_EditValueChanged;

        // With no cash desk code passed in, the default cash desk from the trade parameters is
        // used.
        if (string.IsNullOrWhiteSpace(cashDeskCode))
        {
            _cashes.Code = TradeSettings.ParametersService.DefaultCash();
        }
        else
        {
            _cashes.Code = cashDeskCode;
        }

        _ECRTransactionType = new ComboBoxExt { Width = 100, ItemsSource = _ECRTransactionTypes.Keys, SelectedIndex = 0 };
        AddControl("ECRTransactionType", CommonResources.Transaction, _ECRTransactionType);

        // SelectedIndex 0 selects "X", the first key, so the dialog opens in X-report mode with
        // all fields editable.
        _ECRReportType = new ComboBoxExt { Width = 50, ItemsSource = _ECRReportTypes.Keys, SelectedValue = FiscalReportTypes.X, SelectedIndex = 0 };
        AddControl("ECRReportType", CommonResources.Report, _ECRReportType);
        _ECRReportType.SelectionChanged += ECRReportType_SelectionChanged;

        // In offline mode the cash desk can't be changed, so the report is printed for the
        // preselected cash desk.
        if (Core.UI.Settings.IsOffline)
        {
            _cashes.IsReadOnly = true;
        }
        else
        {
            _cashes.IsReadOnly = false;
        }
	}

	private readonly string _touchMode;
    private void Cashes_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        // A cleared cash desk selection leaves the cashier field as it is. Otherwise the new value
        // is used as the cash desk code for the cache lookup.
        if (e.NewValue == null)
        {
            return;
        }

        var cashRow = TradeSettings.TradeCacheService.Cash.GetItem((string)e.NewValue);
        if (cashRow != null)
        {
            _ECRCashier.Text = cashRow.ECROperator;
        }
    }
    #endregion Ctor

    #region Overrides

    protected override void DialogValidation(DialogWindowValidationArgs args)
    {
        // These flags record how far the device session got, so the finally block logs out and
        // disconnects only for steps that completed.
        bool connected = false;
        bool loged = false;
        try
        {
            base.DialogValidation(args);

            var row = TradeSettings.TradeCacheService.Cash.GetItem(_cashes.Code);
            if (row == null)
            {
                throw new ASException(string.Format(TradeCommonResources.NotInKassa, _cashes.Code));
            }

            if (string.IsNullOrWhiteSpace(row.ECROperator) || string.IsNullOrWhiteSpace(row.ECROperatorPassword))
            {
                throw new ASException(string.Format(TradeCommonResources.ValidateECROperatorOrECROperatorPin, _cashes.Code), CommonResources.PrintECRCheck);
            }

            // The operator must be numeric because int.Parse is applied to it at login. A
            // non-numeric operator is reported as an initialization failure.
            if (!row.ECROperator.IsNumeric())
            {
                throw new ASException(CommonResources.ECRInitFailed, CommonResources.PrintECRCheck);
            }

            // InitECR may replace _ECR through the ref argument. A null result after the call is
            // treated as a failed initialization.
            ECRHelpers.InitECR(ref _ECR, _cashes.Code);
            if (_ECR == null)
            {
                throw new ASException(CommonResources.ECRInitFailed, CommonResources.PrintECRCheck);
            }

            _ECR.Connect();
            connected = true;
            _ECR.OperatorLogin(int.Parse(row.ECROperator), row.ECROperatorPassword);
            loged = true;

            // Empty department or cashier text becomes 0. For example, department "" and cashier
            // "7" are sent as 0 and 7. Non-numeric text makes Convert.ToInt32 throw, and the
            // general catch reports that error. Both dates are converted to DateTime and then to
            // UTC before being sent.
            _ECR.PrintFiscalReport(_startDate.EditValue.Value.ToDateTime().ToUniversalTime(), _endDate.EditValue.Value.ToDateTime().ToUniversalTime(),
                Convert.ToInt32(string.IsNullOrWhiteSpace(_ECRDepartment.Text) ? "0" : _ECRDepartment.Text), Convert.ToInt32(string.IsNullOrWhiteSpace(_ECRCashier.Text) ? "0" : _ECRCashier.Text),
                (int)_ECRTransactionTypes[(string)_ECRTransactionType.SelectedItem], (int)_ECRReportTypes[(string)_ECRReportType.SelectedItem]);
        }
        catch (ECRException e)
        {
            // Device errors are passed on as an ASException with only the device message. Marking
            // args invalid keeps the dialog open.
            args.isValid = false;
            Settings.ErrorHandler(new ASException(e.Message));
        }
        catch (Exception e)
        {
            args.isValid = false;
            Settings.ErrorHandler(e);
        }
        finally
        {
            // Errors during logout or disconnect are swallowed, so cleanup never replaces an error
            // that was already reported.
            try
            {
                if (connected)
                {
                    if (loged)
                    {
                        _ECR.OperatorLogout();
                    }

                    _ECR.DisConnect();
                }
            }
            catch (Exception)
            {
            }
        }
    }
    #endregion Overrides

    #region Event handling

    private void ECRReportType_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Choosing X clears the department, resets the transaction type to the empty key
        // (NullReport) and unlocks both fields. Choosing Z locks them but keeps their current
        // values, which are still read at print time.
        if (_ECRReportTypes[(string)e.AddedItems[0]] == FiscalReportTypes.X)
        {
            _ECRDepartment.Text = "";
            _ECRDepartment.IsEnabled = true;
            _ECRDepartment.IsReadOnly = false;
            _ECRTransactionType.SelectedIndex = 0;
            _ECRTransactionType.IsEnabled = true;
            _ECRTransactionType.IsReadOnly = false;
            return;
        }

        _ECRDepartment.IsEnabled = false;
        _ECRDepartment.IsReadOnly = true;
        _ECRTransactionType.IsEnabled = false;
        _ECRTransactionType.IsReadOnly = true;
    }
    #endregion Event handling
}
