/*
 * Registers a new buyer from a touch-friendly form and, on success, exposes the new partner's code
 * through PartnerCode with DialogResult set to true. Touchpad, slash, clear and backspace buttons
 * edit whichever field _currentFocusedElement names. The LostFocus handlers keep that value
 * current, so it still names the field being edited after a pad button takes focus. Confirming
 * runs GetNameOfPartner, Validate, FillDocument, the directory Store call and AfterStore in that
 * order. Validate must run before FillDocument because it sets the discount and bonus fields and
 * normalises the birthday text that FillDocument reads.
 */
using System;
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using System.Linq;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using static QuataVik.SME.Trade.UI.DropDownDataProvider.PartnerGroupDataProvider;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Xpf.Grid;

using static QuataVik.SME.Trade.UI.Helpers.SaleWindowHelper;
using QuataVik.SME.Common.Models.Directories;

namespace QuataVik.SME.Trade.UI.CustomUIElements.Windows
{
    public partial class NewBuyerWindow : DevExpress.Xpf.Core.ThemedWindow
    {
        /// <summary>
        /// Names the field that touchpad input is sent to. It is set on LostFocus, so it holds the
        /// last field left rather than the one currently focused.
        /// </summary>
        private CurrentFocusedElement _currentFocusedElement;
        /// <summary>
        /// Stays empty until a partner has been stored, and is reset to empty when confirmation
        /// fails, so callers should read it only after the dialog returns true.
        /// </summary>
        public string PartnerCode { get; private set; }

        /// <summary>
        /// Filled only by Validate, from the discount text. FillDocument then passes it, with the
        /// bonus values, into the default contract.
        /// </summary>
        private decimal _discountPercent;
        private decimal _bonusPercent;
        private bool _isBonusCard;

        /// <summary>
        /// A whitespace-only card code is ignored, and a real one is trimmed before it is shown.
        /// SetDefaultValues runs after InitializeComponent because it reads and focuses controls
        /// created there.
        /// </summary>
        public NewBuyerWindow(System.Windows.Window owner, string discountCardCode = "")
        {
            InitializeComponent();

            Owner = owner;

            if (!string.IsNullOrWhiteSpace(discountCardCode))
            {
                TE_CardCode.Text = discountCardCode.Trim();
            }

            SetDefaultValues();
            ASFontHelper.SetFontSettings(this);
        }

        private void SetDefaultValues()
        {
            // _discountPercent is still the decimal default here, so the field starts as "0".
            DiscountPercentTextEdit.Text = _discountPercent.ToString();

            // The bonus field stays locked and greyed until the bonus-card box is checked.
            TE_BonusPercent.IsReadOnly = true;
            TB_BonusPercent.Foreground = System.Windows.Media.Brushes.Gray;
            _isBonusCard = false;

            // The bonus caption shows the percent symbol for percent-based bonuses and the points
            // word for any other bonus type.
            if (Settings.ParametersService.BonusType() == BonusTypeSE.ByPercent.Value)
            {
                TB_BonusPercent.Text = string.Format(Common.Resources.Bonus, Common.Resources.PercentSymbol);
            }
            else
            {
                TB_BonusPercent.Text = string.Format(Common.Resources.Bonus, Common.Resources.Point);
            }

            // With bonuses switched off, the bonus-card box cannot be toggled and the bonus field
            // stays empty. Validate therefore treats the bonus as 0.
            if (!Settings.ParametersService.UseBonus())
            {
                TW_IsBonusCard.IsReadOnly = true;
                TB_ISBonusCard.Foreground = System.Windows.Media.Brushes.Gray;
                TE_BonusPercent.Text = "";
            }

            // The tracked element is set by hand here because no LostFocus has fired yet, so
            // touchpad input goes to the name field at first.
            TE_Name.Focus();
            _currentFocusedElement = CurrentFocusedElement.Name;
            PartnerCode = "";
        }

        /// <summary>
        /// Appends "/" through the same path as touchpad digits, so it lands in the last field the
        /// user left.
        /// </summary>
        private void SlashButton_Click(object sender, RoutedEventArgs e)
        {
            ForwardSymbolToFocusedField("/");
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            OnConfirmButtonPress();
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Cycles focus: name, phone, email, card, group, birthday, discount. From discount it goes
        /// to bonus only when bonuses are enabled and the card box is checked, otherwise back to
        /// name. Bonus and None also return to name.
        /// </summary>
        private void TabButton_Click(object sender, RoutedEventArgs e)
        {
            if (_currentFocusedElement == CurrentFocusedElement.Name)
            {
                TE_PhoneNumber.Focus();
            }
            else if (_currentFocusedElement == CurrentFocusedElement.PhoneNumber)
            {
                TE_EmailAddress.Focus();
            }
            else if (_currentFocusedElement == CurrentFocusedElement.EmailAddress)
            {
                TE_CardCode.Focus();
            }
            else if (_currentFocusedElement == CurrentFocusedElement.DiscountCardCode)
            {
                BE_Group.Focus();
            }
            else if (_currentFocusedElement == CurrentFocusedElement.Group)
            {
                TE_Birthday.Focus();
            }
            else if (_currentFocusedElement == CurrentFocusedElement.Birthday)
            {
                DiscountPercentTextEdit.Focus();
            }
            else if (_currentFocusedElement == CurrentFocusedElement.DiscountPercent)
            {
                // Skipping a locked bonus field avoids tabbing into an input that cannot accept
                // text.
                if (Settings.ParametersService.UseBonus())
                {
                    if (TW_IsBonusCard.IsChecked.Value)
                    {
                        TE_BonusPercent.Focus();
                        return;
                    }
                }

                TE_Name.Focus();
            }
            else
            {
                TE_Name.Focus();
            }
        }

        /// <summary>
        /// C clears the tracked field, BackSpace removes its last character, and Numeric appends
        /// the button text. Any other command is ignored. Numeric commands are expected to arrive
        /// as ButtonNumericClickEventArgs for the cast to succeed.
        /// </summary>
        private void NumericTouchPadControlButton_Click(object sender, ButtonClickEventArgs e)
        {
            if (e.ButtonCommand == ButtonCommands.C)
            {
                CButton_Click();
                return;
            }

            if (e.ButtonCommand == ButtonCommands.BackSpace)
            {
                BackButton_Click();
                return;
            }

            if (e.ButtonCommand == ButtonCommands.Numeric)
            {
                ForwardSymbolToFocusedField(((ButtonNumericClickEventArgs)e).ButtonText);
            }
        }


        private void TE_Name_LostFocus(object sender, RoutedEventArgs e)
        {
            _currentFocusedElement = CurrentFocusedElement.Name;
        }

        private void TE_PhoneNumber_LostFocus(object sender, RoutedEventArgs e)
        {
            _currentFocusedElement = CurrentFocusedElement.PhoneNumber;
        }

        private void TE_EmailAddress_LostFocus(object sender, RoutedEventArgs e)
        {
            _currentFocusedElement = CurrentFocusedElement.EmailAddress;
        }

        private void TE_CardCode_LostFocus(object sender, RoutedEventArgs e)
        {
            _currentFocusedElement = CurrentFocusedElement.DiscountCardCode;
        }

        private void DiscountPercentTextEdit_LostFocus(object sender, RoutedEventArgs e)
        {
            _currentFocusedElement = CurrentFocusedElement.DiscountPercent;
        }

        /// <summary>
        /// Records BonusPercent only while the field is editable, meaning bonuses are enabled and
        /// the card box is checked. Otherwise it records None, so pad input is not written into a
        /// locked field. On an exception it also falls back to None before reporting the error.
        /// </summary>
        private void TE_BonusPercent_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Settings.ParametersService.UseBonus())
                {
                    if (TW_IsBonusCard.IsChecked.Value)
                    {
                        _currentFocusedElement = CurrentFocusedElement.BonusPercent;
                        return;
                    }
                }

                _currentFocusedElement = CurrentFocusedElement.None;
            }
            catch (Exception ex)
            {
                _currentFocusedElement = CurrentFocusedElement.None;
                Settings.ErrorHandler(ex);
            }
        }

        private void TE_Birthday_LostFocus(object sender, RoutedEventArgs e)
        {
            _currentFocusedElement = CurrentFocusedElement.Birthday;
        }

        private void BE_Group_LostFocus(object sender, RoutedEventArgs e)
        {
            _currentFocusedElement = CurrentFocusedElement.Group;
        }

        /// <summary>
        /// Ctrl+Enter confirms just like the OK button. Marking the event handled stops the
        /// keystroke from also reaching the focused control.
        /// </summary>
        private void ThemedWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_Enter.Matches(this, e))
                {
                    e.Handled = true;
                    OnConfirmButtonPress();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Checking the box unlocks the bonus field, takes its caption colour from another label,
        /// and restarts the bonus at 0.
        /// </summary>
        private void TW_IsBonusCard_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                _isBonusCard = true;
                _bonusPercent = 0;
                TE_BonusPercent.IsReadOnly = false;
                TB_BonusPercent.Foreground = TB_EmailAddress.Foreground;
                TE_BonusPercent.Text = _bonusPercent.ToString();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Unchecking empties the bonus text so Validate reads the bonus as 0. Tracking is reset to
        /// None so later pad input goes nowhere, rather than into the now-locked field.
        /// </summary>
        private void TW_IsBonusCard_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                _isBonusCard = false;
                _currentFocusedElement = CurrentFocusedElement.None;
                _bonusPercent = 0;
                TE_BonusPercent.IsReadOnly = true;
                TB_BonusPercent.Foreground = System.Windows.Media.Brushes.Gray;
                TE_BonusPercent.Text = "";
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Opens a touch grid of partner groups. Only an OK result with a selected row copies that
        /// row's code into TE_Group. Cancelling leaves the current group unchanged.
        /// </summary>
        private void BE_Group_Click(object sender, RoutedEventArgs e)
        {
            var dropDownControl = new PartnerGroups("", true, false, true);
            TouchGridControlWithExtraButtons<PartnerGroupDataProvider.DataRow> dialogPartnerGroupsSelect = new TouchGridControlWithExtraButtons<PartnerGroupDataProvider.DataRow>(this, dropDownControl, "PartnerGroupsTouchDialog");

            if (dialogPartnerGroupsSelect.ShowDialog().Value && dialogPartnerGroupsSelect.SelectedRow != null)
            {
                TE_Group.EditValue = dialogPartnerGroupsSelect.SelectedRow.Code;
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first ASException. Along the way they set
        /// _discountPercent and _bonusPercent and rewrite the birthday text, so a successful call
        /// leaves state that FillDocument relies on.
        /// </summary>
        private void Validate()
        {
            // Values at or above the limit are rejected: 999.5 passes, while 1000 throws.
            int limitForMaxValue = 1000;

            // Duplicate phone numbers are checked only when a phone number was entered.
            if (!string.IsNullOrWhiteSpace(TE_PhoneNumber.Text) && IsPhoneNumberExists())
            {
                throw new ASException(Common.Resources.PartnerWithCurrentPhoneNumberExists);
            }

            if (!string.IsNullOrWhiteSpace(TE_CardCode.Text))
            {
                // A card code is checked for uniqueness against user, discount and employee cards.
                // The results are not read, so only an exception from these calls stops the save.
                TradeSettings.CreateTradeClient().CommonServices.CheckUserCardsForUnique(TE_CardCode.Text, -1, false);
                TradeSettings.CreateTradeClient().CommonServices.CheckDiscountCardForUnique(TE_CardCode.Text, -1, "", false);
                TradeSettings.CreateTradeClient().CommonServices.CheckEmployeeCardForUnique(TE_CardCode.Text, -1, false);
            }

            // A blank discount means 0. Otherwise the trimmed text is parsed with the current
            // culture's number format.
            if (string.IsNullOrWhiteSpace(DiscountPercentTextEdit.Text))
            {
                _discountPercent = 0;
            }
            else if (!decimal.TryParse(DiscountPercentTextEdit.Text.Trim(), out _discountPercent))
            {
                throw new ASException(string.Format(Common.Resources.FieldMustBeNumeric, TB_DiscountPercent.Text));
            }
            else if (_discountPercent >= limitForMaxValue)
            {
                // The stored discount is zeroed before throwing, so a rejected value is never
                // kept.
                _discountPercent = 0;
                throw new ASException(string.Format(Common.Resources.FieldValueMustBeLessThanParameter, TB_DiscountPercent.Text, limitForMaxValue));
            }

            // Empty bonus text gives 0. If bonuses are disabled and the text is not empty,
            // _bonusPercent keeps whatever value it already had.
            if (string.IsNullOrWhiteSpace(TE_BonusPercent.Text))
            {
                _bonusPercent = 0;
            }
            else if (Settings.ParametersService.UseBonus())
            {
                if (!decimal.TryParse(TE_BonusPercent.Text.Trim(), out _bonusPercent))
                {
                    throw new ASException(string.Format(Common.Resources.FieldMustBeNumeric, TB_BonusPercent.Text));
                }
                else if (Settings.ParametersService.BonusType() == "1" && _bonusPercent >= limitForMaxValue)
                {
                    _bonusPercent = 0;
                    throw new ASException(string.Format(Common.Resources.FieldValueMustBeLessThanParameter, TB_BonusPercent.Text, limitForMaxValue));
                }
            }

            // Years must lie strictly between 1900 and 2079: 1900 is rejected and 2078 is
            // accepted. A valid date is written back as day/month/year, and .NET replaces "/" in
            // that format with the culture's date separator.
            if (!string.IsNullOrWhiteSpace(TE_Birthday.Text))
            {
                if (DateTime.TryParse(TE_Birthday.Text, out DateTime birthdayValue))
                {
                    if (birthdayValue.Year > 1900 && birthdayValue.Year < 2079)
                    {
                        TE_Birthday.EditValue = birthdayValue.ToString("dd/MM/yyyy");
                    }
                    else
                    {
                        throw new ASException(QuataVik.SME.Common.Resources.InvalidYear);
                    }
                }
                else
                {
                    throw new ASException(string.Format(QuataVik.SME.Common.Resources.FieldValueNotMatchFormat, QuataVik.SME.Common.Resources.DateOfBirth, TE_Birthday.Text, QuataVik.SME.Common.Resources.DateFormat));
                }
            }
        }

        /// <summary>
        /// Builds an unsaved customer (not a supplier) with the next partner code from the
        /// parameters service. Name, phone or email, whichever GetNameOfPartner chose, serves as
        /// both name and full caption. Any existing contracts are replaced by a single default
        /// contract built from the card code, discount and bonus values.
        /// </summary>
        private Partner FillDocument(string nameOfPartner)
        {
            Partner partnerDocument = Settings.DirectoryService.Create<Partner>(DirectoryTypeSE.Partner.Value);

            partnerDocument.Code = Settings.ParametersService.NextPartner();
            partnerDocument.Name = nameOfPartner;
            partnerDocument.FullCaption = nameOfPartner;
            partnerDocument.Phone = TE_PhoneNumber.Text;
            partnerDocument.Email = TE_EmailAddress.Text;
            partnerDocument.Supplier = false;
            partnerDocument.Customer = true;

            partnerDocument.PartnerContracts.Clear();
            partnerDocument.PartnerContracts.Add(PartnerContractHelper.AddDefaultContract(TE_CardCode.Text, _discountPercent, _isBonusCard, _bonusPercent));
            if (!string.IsNullOrWhiteSpace(TE_Birthday.Text))
            {
                // Re-parses the birthday text that Validate has already checked and normalised, so
                // a parse failure is not expected here.
                partnerDocument.Birthday = DateTime.Parse(TE_Birthday.Text).ToDateOnly();
            }

            // The partner type comes from the group text chosen in the group picker.
            partnerDocument.Type = TE_Group.Text;

            return partnerDocument;
        }

        /// <summary>
        /// Records the stored partner's code. When the discount-server connection is enabled, it
        /// looks up the default contract in the trade cache. Card info is registered and server
        /// data updated only if that contract is a bonus card with a non-blank discount card.
        /// </summary>
        private void AfterStore(Partner partnerDocument)
        {
            PartnerCode = partnerDocument.Code;

            if (Settings.ParametersService.ConnectTob2bquatavikDiscountServer())
            {
                var cacheRow = TradeSettings.TradeCacheService.Partner.GetDefaultContract(PartnerCode, out PartnerCacheRow partnerCacheRow);
                if (cacheRow != null && cacheRow.IsBonusCard && !string.IsNullOrWhiteSpace(cacheRow.DiscountCard))
                {
                    DiscountServerService.CreateCardInfo(partnerCacheRow, cacheRow);
                    TradeSettings.CreateTradeClient().CommonServices.EditDiscountServerData(partnerDocument.Id, cacheRow.Contract, true);
                }
            }
        }

        /// <summary>
        /// Any failure, whether validation, storing or post-store work, clears PartnerCode, is
        /// passed to the error handler, and leaves the window open for correction. Only a full
        /// success sets DialogResult and closes.
        /// </summary>
        private void OnConfirmButtonPress()
        {
            try
            {
                string nameOfPartner = GetNameOfPartner();
                if (string.IsNullOrWhiteSpace(nameOfPartner))
                {
                    throw new ASException(Common.Resources.OneOfTheFieldsMustBeFilledIn);
                }

                Validate();

                var partnerDocument = FillDocument(nameOfPartner);

                // Whether the store skips the access check depends on the AllowToRegisterNewBuyer
                // parameter.
                Settings.DirectoryService.Store(partnerDocument, new DirStoreRequest() { WithoutAccessCheck = Settings.ParametersService.AllowToRegisterNewBuyer() });

                AfterStore(partnerDocument);

                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                PartnerCode = "";
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Compares raw text exactly against the cached partner list, so the same number typed with
        /// different spacing or symbols does not count as a match.
        /// </summary>
        private bool IsPhoneNumberExists()
        {
            return TradeSettings.TradeCacheService.Partner.GetList()
                .Any(p => p.Phone == TE_PhoneNumber.Text);
        }

        /// <summary>
        /// Picks the first non-blank of name, phone and email. For example, with only an email
        /// filled in, the email becomes the partner's name. If all three are blank it throws.
        /// </summary>
        private string GetNameOfPartner()
        {
            if (!string.IsNullOrWhiteSpace(TE_Name.Text))
            {
                return TE_Name.Text;
            }
            else if (!string.IsNullOrWhiteSpace(TE_PhoneNumber.Text))
            {
                return TE_PhoneNumber.Text;
            }
            else if (!string.IsNullOrWhiteSpace(TE_EmailAddress.Text))
            {
                return TE_EmailAddress.Text;
            }
            else
            {
                throw new ASException(Common.Resources.OneOfTheFieldsMustBeFilledIn);
            }
        }

        /// <summary>
        /// Removes the last character of the tracked field; Length is checked first so Left never
        /// gets a negative count. Group, birthday and None are not handled, so backspace does
        /// nothing for them.
        /// </summary>
        private void BackButton_Click()
        {
            string text;
            if (_currentFocusedElement == CurrentFocusedElement.Name)
            {
                if (TE_Name.Text.Length > 0)
                {
                    text = TE_Name.Text;
                    TE_Name.Text = "";
                    TE_Name.Focus();
                    TE_Name.Text = text.Left(text.Length - 1);
                }
            }
            else if (_currentFocusedElement == CurrentFocusedElement.PhoneNumber)
            {
                if (TE_PhoneNumber.Text.Length > 0)
                {
                    text = TE_PhoneNumber.Text;
                    TE_PhoneNumber.Text = "";
                    TE_PhoneNumber.Focus();
                    TE_PhoneNumber.Text = text.Left(text.Length - 1);
                }
            }
            else if (_currentFocusedElement == CurrentFocusedElement.EmailAddress)
            {
                if (TE_EmailAddress.Text.Length > 0)
                {
                    text = TE_EmailAddress.Text;
                    TE_EmailAddress.Text = "";
                    TE_EmailAddress.Focus();
                    TE_EmailAddress.Text = text.Left(text.Length - 1);
                }
            }
            else if (_currentFocusedElement == CurrentFocusedElement.DiscountCardCode)
            {
                if (TE_CardCode.Text.Length > 0)
                {
                    text = TE_CardCode.Text;
                    TE_CardCode.Text = "";
                    TE_CardCode.Focus();
                    TE_CardCode.Text = text.Left(text.Length - 1);
                }
            }
            else if (_currentFocusedElement == CurrentFocusedElement.DiscountPercent)
            {
                if (DiscountPercentTextEdit.Text.Length > 0)
                {
                    text = DiscountPercentTextEdit.Text;
                    DiscountPercentTextEdit.Text = "";
                    DiscountPercentTextEdit.Focus();
                    DiscountPercentTextEdit.Text = text.Left(text.Length - 1);
                }
            }
            else if (_currentFocusedElement == CurrentFocusedElement.BonusPercent)
            {
                if (TE_BonusPercent.Text.Length > 0)
                {
                    text = TE_BonusPercent.Text;
                    TE_BonusPercent.Text = "";
                    TE_BonusPercent.Focus();
                    TE_BonusPercent.Text = text.Left(text.Length - 1);
                }
            }
        }

        /// <summary>
        /// Empties the tracked field and refocuses it. Unlike backspace, this covers group and
        /// birthday too. With None it does nothing.
        /// </summary>
        private void CButton_Click()
        {
            if (_currentFocusedElement == CurrentFocusedElement.Name)
            {
                TE_Name.Text = "";
                TE_Name.Focus();
            }
            else if (_currentFocusedElement == CurrentFocusedElement.PhoneNumber)
            {
                TE_PhoneNumber.Text = "";
                TE_PhoneNumber.Focus();
            }
            else if (_currentFocusedElement == CurrentFocusedElement.EmailAddress)
            {
                TE_EmailAddress.Text = "";
                TE_EmailAddress.Focus();
            }
            else if (_currentFocusedElement == CurrentFocusedElement.DiscountCardCode)
            {
                TE_CardCode.Text = "";
                TE_CardCode.Focus();
            }
            else if (_currentFocusedElement == CurrentFocusedElement.DiscountPercent)
            {
                DiscountPercentTextEdit.Text = "";
                DiscountPercentTextEdit.Focus();
            }
            else if (_currentFocusedElement == CurrentFocusedElement.BonusPercent)
            {
                TE_BonusPercent.Text = "";
                TE_BonusPercent.Focus();
            }
            else if (_currentFocusedElement == CurrentFocusedElement.Group)
            {
                TE_Group.Text = "";
                TE_Group.Focus();
            }
            else if (_currentFocusedElement == CurrentFocusedElement.Birthday)
            {
                TE_Birthday.Text = "";
                TE_Birthday.Focus();
            }
        }

        /// <summary>
        /// Appends the given text to the tracked field and refocuses it. Group is not handled, so
        /// pad input after leaving the group field is dropped, as it is for None.
        /// </summary>
        private void ForwardSymbolToFocusedField(string value)
        {
            string str;
            if (_currentFocusedElement == CurrentFocusedElement.Name)
            {
                str = TE_Name.Text;
                TE_Name.Text = "";
                TE_Name.Focus();
                TE_Name.Text = str + value;
                return;
            }
            if (_currentFocusedElement == CurrentFocusedElement.PhoneNumber)
            {
                str = TE_PhoneNumber.Text;
                TE_PhoneNumber.Text = "";
                TE_PhoneNumber.Focus();
                TE_PhoneNumber.Text = str + value;
                return;
            }
            if (_currentFocusedElement == CurrentFocusedElement.EmailAddress)
            {
                str = TE_EmailAddress.Text;
                TE_EmailAddress.Text = "";
                TE_EmailAddress.Focus();
                TE_EmailAddress.Text = str + value;
                return;

            }
            if (_currentFocusedElement == CurrentFocusedElement.DiscountCardCode)
            {
                str = TE_CardCode.Text;
                TE_CardCode.Text = "";
                TE_CardCode.Focus();
                TE_CardCode.Text = str + value;
                return;

            }
            if (_currentFocusedElement == CurrentFocusedElement.DiscountPercent)
            {
                str = DiscountPercentTextEdit.Text;
                DiscountPercentTextEdit.Text = "";
                DiscountPercentTextEdit.Focus();
                DiscountPercentTextEdit.Text = str + value;
                return;
            }
            if (_currentFocusedElement == CurrentFocusedElement.BonusPercent)
            {
                str = TE_BonusPercent.Text;
                TE_BonusPercent.Text = "";
                TE_BonusPercent.Focus();
                TE_BonusPercent.Text = str + value;
                return;

            }
            if (_currentFocusedElement == CurrentFocusedElement.Birthday)
            {
                str = TE_Birthday.Text;
                TE_Birthday.Text = "";
                TE_Birthday.Focus();
                TE_Birthday.Text = str + value;
            }
        }
    }
}
