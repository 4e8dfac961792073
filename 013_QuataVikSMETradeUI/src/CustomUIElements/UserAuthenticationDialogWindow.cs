/*
 * Confirms a user by magnetic card before a guarded POS action. The dialog shows only an
 * instruction and a Cancel button. Card or scanner input is resolved to a user through the trade
 * client service, and then the single permission chosen at construction is read for that user. A
 * valid card whose user holds that permission sets DialogResult to true. Blank input is ignored,
 * and other failures raise an ASException.
 */
using System.Windows;
using System.Windows.Media;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.Common.Parameters;
using Label = System.Windows.Controls.Label;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews.Directories;
using QuataVik.SME.Common.Parameters;
using System.Windows.Controls;
using QuataVik.SME.Core.UI.Helpers;
using Definitions = QuataVik.SME.Trade.Common.Parameters.Definitions;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.CustomUIElements;

public class UserAuthenticationDialogWindow : DialogWindow, IScanable, IMagneticCardReadable
{
    /// <summary>
    /// Id of the permission to check; ReadMagneticCard compares it against the Definitions entries.
    /// </summary>
    private short _userParameterID;
    public UserAuthenticationDialogWindow(Window ownerWindow, short userParameterID)
    : base()
    {
        Owner = ownerWindow;
        _userParameterID = userParameterID;
        InnerInitialize();
    }

    void InnerInitialize()
    {
        Caption = TradeResources.ConfirmUser;
        Name = nameof(TradeResources.ConfirmUser);
        HelpId = nameof(TradeResources.ConfirmUser);
        var image = new ImageEdit
        {
            Source = ImageService.GetImage("employee_card_96.svg"),
            IsEnabled = false,
            ShowBorder = false,
            Stretch = Stretch.Fill,
            Height = 96,
            Width = 96
        };
        var label = new Label()
        {
            Content = new TextBlock()
            {
                Text = TradeResources.PassMagneticCard,
                TextWrapping = TextWrapping.Wrap,
                VerticalAlignment = VerticalAlignment.Center,
                FontSize = 14

            },
            BorderThickness = new Thickness(15, 25, 0, 0),
            Width = SizeCalculator.Width(300),
            Height = SizeCalculator.Height(96),
        };

        // Only Cancel remains as a button, so confirmation can come only from a card or scanner
        // read.
        _nextButton.Visibility = System.Windows.Visibility.Collapsed;
        _okButton.Visibility = System.Windows.Visibility.Collapsed;
        _cancelButton.Height = 40;

        // One horizontal group puts the 96-pixel card image beside the instruction text.
        var g = AddHorizontalLayoutGroup(null, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, "", 4);
        g.Margin = new Thickness(0, 0, 0, 0);
        g.VerticalAlignment = VerticalAlignment.Center;
        AddControl(g, "Image", "", image);
        AddControl(g, "TextBox", "", label);
    }


    /// <summary>
    /// Scanner data goes through the same card validation as a card swipe, so any scan that MCRInfo
    /// accepts as a card also authenticates.
    /// </summary>
    public override void OnScanner(string scannerData)
    {
        OnMagneticCardReader(scannerData);
    }
    public override void OnMagneticCardReader(string mcrData)
    {
        // Offline mode is refused up front because ReadMagneticCard queries the trade client
        // service.
        if (QuataVik.SME.Core.UI.Settings.IsOffline)
            throw new ASException(QuataVik.SME.Common.Resources.InvalidOperationForBrokenConnection);

        if (string.IsNullOrWhiteSpace(mcrData))
            return;

        // Failing this check means the data isn't a card at all and is reported with the raw
        // input. A well-formed card without the permission instead gives AccessDenied with code
        // 20008.
        if (MCRInfo.GetInstance().IsValidCard(mcrData))
        {
            if (ReadMagneticCard(mcrData))
            {
                DialogResult = true;
                return;
            }
            else
            {
                // The result is set to false before the exception, so the refusal is recorded even
                // though the handler exits by throwing.
                DialogResult = false;
                throw new ASException(QuataVik.SME.Common.Resources.AccessDenied,20008);
            }
        }
        throw new ASException($"{TradeResources.InvalidCardCode} {mcrData}");
    }
    private bool ReadMagneticCard(string value)
    {
        var code = MCRInfo.GetInstance().GetCardNumber(value);
        bool res = false;

        // The card number extracted by MCRInfo is resolved to a user id by the service, then to
        // the cached user record; an unknown id ends in InvalidCardCode.
        var userId = TradeSettings.CreateTradeClient().CommonServices.GetUserIdByCardNumber(code);

        var user = SME.Core.UI.Settings.CoreCacheService.User.GetItem(userId);
        if (user is null)
            throw new ASException($"{TradeResources.InvalidCardCode} {code}");

        // Users whose Login flag is off are refused before any permission is read.
        if (!user.Login)
            throw new ASException(QuataVik.SME.Common.Resources.UsersAccessDenied);

        // Checked for every known card user, before the permission branch runs.
        Users.CheckForAvailableSubsystems(user.UserId, user.Name);
        // Six permission ids are recognised, each read per user from its Definitions entry. Any
        // other id leaves res false, which OnMagneticCardReader turns into AccessDenied.
        if (_userParameterID == Definitions.AllowPOSRecordReturnFromCustomer.Id)
        {
            res = QuataVik.SME.Core.UI.Settings.ParametersService.GetBoolParamFromService(Definitions.AllowPOSRecordReturnFromCustomer, user.UserId);
        }
        else if (_userParameterID == Definitions.AllowPOSChangePrice.Id)
        {
            res = QuataVik.SME.Core.UI.Settings.ParametersService.GetBoolParamFromService(Definitions.AllowPOSChangePrice, user.UserId);
        }
        else if (_userParameterID == Definitions.AllowPOSDeleteRow.Id)
        {
            res = QuataVik.SME.Core.UI.Settings.ParametersService.GetBoolParamFromService(Definitions.AllowPOSDeleteRow, user.UserId);
        }
        else if (_userParameterID == Definitions.AllowPOSDecreaseQuantity.Id)
        {
            res = QuataVik.SME.Core.UI.Settings.ParametersService.GetBoolParamFromService(Definitions.AllowPOSDecreaseQuantity, user.UserId);
        }
        else if (_userParameterID == Definitions.AllowPOSInputFromKeyboard.Id)
        {
            res = QuataVik.SME.Core.UI.Settings.ParametersService.GetBoolParamFromService(Definitions.AllowPOSInputFromKeyboard, user.UserId);
        }
        else if (_userParameterID == Definitions.AllowPOSRemoveCard.Id)
        {
            res = QuataVik.SME.Core.UI.Settings.ParametersService.GetBoolParamFromService(Definitions.AllowPOSRemoveCard, user.UserId);
        }
        return res;
    }
}
