/*
 * Extends the cloud user card with a card number and a four-digit PIN, which are stored as user
 * parameters rather than as fields of the user row. ConstructUI adds the three editors and hooks
 * both PIN editors to a shared dirty flag. LoadData fills them from the parameter service.
 * DialogValidation checks the PIN pair and checks the card number for uniqueness across user,
 * discount and employee cards. It then runs the base validation and writes the parameters back.
 */
using QuataVik.SME.Client.Data.Reports;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Common;
using System;
using System.Windows;

namespace QuataVik.SME.Trade.UI.Directories
{
    public class UserWindow : CloudUserWindow
    {
        // ---------------------------------------------------------------------
        #region Вспомогательные
        // ---------------------------------------------------------------------
        private TextEditExt _cardNumber;
        private PasswordBoxEditExt _pin;
        private PasswordBoxEditExt _confirmPin;
        /// <summary>
        /// Becomes true on any edit of either PIN box, and is cleared after a stored PIN is shown
        /// masked. PIN checks and the PIN write happen only while it is true, so an untouched
        /// placeholder never overwrites the stored hash.
        /// </summary>
        private bool _pinChanged = false;
        #endregion
        // ---------------------------------------------------------------------
        public UserWindow(
            UsersDataProvider.DataRow user, DialogWindowMode mode, Window owner = null)
            : base(user, mode, owner)
        { }
        // ---------------------------------------------------------------------
        protected override void ConstructUI()
        {
            base.ConstructUI();
            AddLine();
            // The card number editor has a limit of 50 characters, while the PIN editors use the
            // shared user PIN length constant.
            _cardNumber = AddStringControl(
                "CardNumber", Common.Resources.UserCardNumber, 50, false, false);
            _pin = AddPasswordControl("PIN", 
                SME.Common.Resources.PINCode, QuataVik.SME.Common.Constants.Common.LenUserPIN, false, false);
            _pin.EditValue = string.Empty;
            _pin.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(PinChanged).Handler;
            _confirmPin = AddPasswordControl("ConfirmPIN", 
                "Подтверждение ПИН-кода", QuataVik.SME.Common.Constants.Common.LenUserPIN, false, false);
            _confirmPin.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(PinChanged).Handler;
            _confirmPin.EditValue = string.Empty;
        }
        private void PinChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            _pinChanged = true;
        }
        // ---------------------------------------------------------------------
        protected override void SetControlsReadOnly()
        {
            base.SetControlsReadOnly();
            _cardNumber.IsReadOnly = (Mode == DialogWindowMode.None);
            _pin.IsReadOnly = (Mode == DialogWindowMode.None);
            _confirmPin.IsReadOnly = (Mode == DialogWindowMode.None);
        }
        // ---------------------------------------------------------------------
        protected override void LoadData()
        {
            base.LoadData();
            if (Mode == DialogWindowMode.EditMode || Mode == DialogWindowMode.None ||
                Mode == DialogWindowMode.CreateCopyMode)
            {
                var apiClient = Settings.CreateApiClient();
                _cardNumber.EditValue = apiClient.Parameter.GetValue(
                    Definitions.UserCardNumber.Id, _userRow.LocalUserId ?? _userRow.UserId);
                if (Mode == DialogWindowMode.EditMode || Mode == DialogWindowMode.None)
                {
                    // Only the emptiness of the stored PIN value is used here; the stored value
                    // itself is never shown.
                    if (!string.IsNullOrWhiteSpace(
                        apiClient.Parameter.GetValue(Definitions.UserPIN.Id, _userRow.LocalUserId ?? _userRow.UserId)))
                    {
                        // Four asterisks fill both boxes so a PIN looks set. These assignments
                        // fire PinChanged, which is why the flag is reset right after them.
                        _pin.EditValue = "****";
                        _confirmPin.EditValue = _pin.EditValue;
                        _pinChanged = false;
                    }
                }
            }
            else
            {
                // New mode starts with a blank card number; in copy mode the card number is copied
                // but the PIN is not.
                _cardNumber.EditValue = string.Empty;
            }
        }
        // ---------------------------------------------------------------------
        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            try
            {
                string pin = _pin.Text.Trim();

                if (_pinChanged)
                {
                    // Both boxes are compared after trimming, so "1234 " and "1234" match.
                    if (pin != _confirmPin.Text.Trim())
                    {
                        throw new ASException(SME.Common.Resources.PINCodesNotMatched);
                    }

                    // A blank PIN passes here and is later saved as an empty string, which removes
                    // the PIN.
                    if (!string.IsNullOrWhiteSpace(pin))
                    {
                        if (!pin.IsNumeric())
                        {
                            throw new ASException(SME.Common.Resources.IsNotNumeric);
                        }
                        else if (pin.Length != 4)
                        {
                            throw new ASException(string.Format(
                                SME.Common.Resources.FieldLengthMustBeEqualTo,
                                SME.Common.Resources.PINCode, 4));
                        }
                    }
                }

                string cardNumber = _cardNumber.Text;
                if (Mode == DialogWindowMode.NewMode)
                {
                    if (!string.IsNullOrWhiteSpace(cardNumber))
                    {
                        // The results of these calls are not used, so a conflict can only stop the
                        // save by throwing into the catch below. New mode passes -1 because the
                        // user has no id yet.
                        TradeSettings.CreateTradeClient().CommonServices.CheckUserCardsForUnique(cardNumber, -1, false);
                        TradeSettings.CreateTradeClient().CommonServices.CheckDiscountCardForUnique(cardNumber, -1, "", false);
                        TradeSettings.CreateTradeClient().CommonServices.CheckEmployeeCardForUnique(cardNumber, -1, false);
                    }
                }
                else if (Mode == DialogWindowMode.EditMode)
                {
                    if (!string.IsNullOrWhiteSpace(cardNumber))
                    {
                        // When editing, the user card check gets this user's inner id and true,
                        // while the discount and employee card checks keep the same arguments as
                        // in new mode.
                        TradeSettings.CreateTradeClient().CommonServices.CheckUserCardsForUnique(
                            cardNumber, Convert.ToInt32(_innerUserID.EditValue), true);
                        TradeSettings.CreateTradeClient().CommonServices.CheckDiscountCardForUnique(cardNumber, -1, "", false);
                        TradeSettings.CreateTradeClient().CommonServices.CheckEmployeeCardForUnique(cardNumber, -1, false);
                    }
                }
                
                base.DialogValidation(args);

                // This runs after the base validation, so an exception from any earlier step skips
                // both writes. The card number is written even when it is blank.
                if (Mode == DialogWindowMode.NewMode || Mode == DialogWindowMode.EditMode)
                {
                    SME.Common.Parameters.ParametersExtensions.UserCardNumber_set(Settings.ParametersService, cardNumber,
                        Convert.ToInt32(_innerUserID.EditValue));
                    if (_pinChanged)
                    {
                        // Only a hash of the PIN is stored, never the digits themselves.
                        SME.Common.Parameters.ParametersExtensions.UserPIN_set(Settings.ParametersService,
                            string.IsNullOrWhiteSpace(pin) ? string.Empty : EncryptHelper.GenerateHashedString(pin),
                            Convert.ToInt32(_innerUserID.EditValue));
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception, including the validation messages above, marks the dialog
                // invalid and goes to the common error handler instead of propagating.
                args.isValid = false;
                Settings.ErrorHandler(ex);
            }
        }
    }
}
