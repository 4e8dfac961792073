/*
 * Dialog for changing the user's four-digit numeric PIN, which is stored as a hash.
 * DialogValidation checks the old entry against the stored hash, then validates the new PIN and
 * its confirmation. It saves the new hash, or an empty string to clear the PIN, and copies the
 * stored value into the local login info.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.StandartWindow;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Windows.Controls;

namespace QuataVik.SME.Core.UI.StandartWindow;

public class PinChangeWindow : DialogWindow
{
    private readonly QuataVik.SME.Core.UI.Controls.PasswordBoxEditExt _oldPin;
    private readonly QuataVik.SME.Core.UI.Controls.PasswordBoxEditExt _pin;
    private readonly QuataVik.SME.Core.UI.Controls.PasswordBoxEditExt _confirmPin;

    public PinChangeWindow() : base()
    {
        Caption = Common.Resources.ChangePinCode;
        _oldPin = AddPasswordControl("OldPIN", Common.Resources.OldPINCode, 4, false);
        _pin = AddPasswordControl("PIN", Common.Resources.NewPINCode, 4, false);
        _confirmPin = AddPasswordControl("ConfirmPIN", Common.Resources.ConfirmPINCode, 4, false);
    }

    protected override void DialogValidation(DialogWindowValidationArgs args)
    {
        string oldUserPIN = Settings.ParametersService.UserPIN();
        // A hash mismatch is accepted only when both the old entry and the stored PIN are blank,
        // so a user without a PIN can set one. The old entry is trimmed at the end only.
        if (Common.Helpers.EncryptHelper.GenerateHashedString(_oldPin.Text.TrimEnd()) != oldUserPIN)
            if (!string.IsNullOrWhiteSpace(_oldPin.Text) || !string.IsNullOrWhiteSpace(oldUserPIN))
                throw new ASException(Common.Resources.PINIsIncorrect);
        string userPIN = _pin.Text.Trim();
        if (userPIN != _confirmPin.Text.Trim())
            throw new ASException(Common.Resources.PINCodesNotMatched);

        // A blank new PIN skips the format checks and clears the stored PIN.
        if (!string.IsNullOrWhiteSpace(userPIN))
        {
            if (!userPIN.IsNumeric())
                throw new ASException(Common.Resources.IsNotNumeric);
            if (userPIN.Length != 4)
                throw new ASException(string.Format(Common.Resources.FieldLengthMustBeEqualTo, Common.Resources.PINCode, 4));
        }

        base.DialogValidation(args);

        // Saving happens only after every check and the base validation pass. The next line reads
        // the saved value back, keeping the local login info in step.
        Settings.ParametersService.UserPIN_set(string.IsNullOrWhiteSpace(userPIN) ? "" : Common.Helpers.EncryptHelper.GenerateHashedString(userPIN), Settings.LoginService.UserId, false);

        Settings.ServiceProvider.GetRequiredService<ILocalDBLoginInfo>().PIN = Settings.ParametersService.UserPIN();
    }
}
