/*
 * Runs a one-off sync of a cash desk's ECR when the dialog is confirmed. The constructor takes a
 * cash desk code, or, if none is given, adds a cash-desk drop-down preset to the default cash. The
 * validation handler resolves the code and checks that the cached cash desk has an operator that
 * is a number and a password. It then initialises the ECR, connects, logs the operator in and
 * syncs, in that order. Any failure marks validation as failed and goes to the shared error
 * handler, while the finally block undoes only the steps that succeeded.
 */
using QuataVik.ECRConnector;
using static QuataVik.ECRConnector.Utilities;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.SmartEnums;
using System;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.OtherWindows
{
    public class ECRSyncWindow : DialogWindow
    {
        /// <summary>
        /// Read once per window from the cashier display settings and used only to size the buttons
        /// in the constructor.
        /// </summary>
        readonly string _touchMode = CashierDisplayInfo.GetInstance().TouchMode;

        private DropDownControl _cashes;
        private ECR ECR;
        string _cashDeskCode;

        public ECRSyncWindow(string cashDeskCode = "") : base()
        {
            _cashDeskCode = cashDeskCode;

            Caption = CommonResources.SyncECR;

            // An empty or whitespace code leaves the choice to the user, so only then is the
            // drop-down created; otherwise _cashes stays null and validation uses the passed code.
            if (string.IsNullOrWhiteSpace(_cashDeskCode))
            {
                _cashes = AddDropDownControl("Cashes", CommonResources.Cash, new Cashes());

                _cashes.Code = Settings.ParametersService.DefaultCash();
            }

            if (_touchMode == POSScreenModesSE.TouchScreen.Value ||
                _touchMode == POSScreenModesSE.TouchScreenWithFavorites.Value ||
                _touchMode == POSScreenModesSE.SampleScreen.Value ||
                _touchMode == POSScreenModesSE.SampleScreenWithFavorites.Value)
            {
                _okButton.Height = 40;
                _cancelButton.Height = 40;
            }

            WindowValidation += ECRSyncWindow_Validation;
        }

        private void ECRSyncWindow_Validation(DialogWindow window, DialogWindowValidationArgs args)
        {
            // These flags record how far the device session got, so the finally block logs out and
            // disconnects only what was actually opened.
            bool isOpened = false;
            bool isCashierLoggedIn = false;

            try
            {
                if (string.IsNullOrWhiteSpace(_cashDeskCode))
                {
                    _cashDeskCode = _cashes.Code;
                }

                CashCacheRow cash = TradeSettings.TradeCacheService.Cash.GetItem(_cashDeskCode);

                if (cash is null)
                {
                    throw new ASException(string.Format(TradeResources.NotInKassa, _cashDeskCode));
                }

                if (string.IsNullOrWhiteSpace(cash.ECROperator) || string.IsNullOrWhiteSpace(cash.ECROperatorPassword))
                {
                    throw new ASException(string.Format(TradeResources.ValidateECROperatorOrECROperatorPin, _cashDeskCode), CommonResources.SyncECR);
                }

                // The operator is later passed through int.Parse for login, so a value that is not
                // a number is rejected here as an init failure.
                if (!cash.ECROperator.IsNumeric())
                {
                    throw new ASException(CommonResources.ECRInitFailed, CommonResources.SyncECR);
                }

                // InitECR fills the ECR field through the ref argument; if it is still null
                // afterwards, that is reported as an init failure.
                ECRHelpers.InitECR(ref ECR, _cashDeskCode);

                if (ECR is null)
                {
                    throw new ASException(CommonResources.ECRInitFailed, CommonResources.SyncECR);
                }

                ECR.Connect();
                isOpened = true;
                ECR.OperatorLogin(int.Parse(cash.ECROperator), cash.ECROperatorPassword);
                isCashierLoggedIn = true;

                ECR.SyncECR();

                MessageBox.Show(CommonResources.SyncCompleted, CommonResources.SyncECR, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (ECRException ex)
            {
                // ECR errors are rewrapped as an ASException carrying only their message; clearing
                // isValid reports the failed validation back to the dialog.
                args.isValid = false;
                Settings.ErrorHandler(new ASException(ex.Message));
            }
            catch (Exception ex)
            {
                args.isValid = false;
                Settings.ErrorHandler(ex);
            }
            finally
            {
                // Cleanup errors are swallowed so they cannot replace the error already reported;
                // logout runs before disconnect, and only if login succeeded.
                try
                {
                    if (isOpened)
                    {
                        if (isCashierLoggedIn)
                        {
                            ECR.OperatorLogout();
                        }

                        ECR.DisConnect();
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
