/*
 * Runs a touch-screen dialog that registers a new customer partner from a name, phone, email, card
 * code, group, birthday and discount percent. Pad buttons and the Tab button act on the field
 * recorded in _currentFocusedElement, which each field's LostFocus handler updates. Confirming, by
 * the OK button or Ctrl+Enter, takes a name from the first filled of name, phone or email,
 * validates the input, builds and stores a Partner, then runs AfterStore. On success PartnerCode
 * holds the new code and DialogResult is true; any exception clears PartnerCode, goes to the error
 * handler and leaves the window open.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Xpf.Core;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.CustomUIElements.Windows
{
    public partial class SamplePOSNewBuyerWindow : ThemedWindow
    {
        /// <summary>
        /// Field that pad, backspace, clear and Tab buttons act on; it is set when a field loses
        /// focus, so if focus moves away the last edited field stays the target.
        /// </summary>
        CurrentFocusedElement _currentFocusedElement;


        /// <summary>
        /// Discount percent that Validate parses from DiscountPercentTextEdit and FillDocument
        /// passes to the default contract, so Validate has to run first; it starts at 0, which
        /// SetDefaultValues shows in the field.
        /// </summary>
        private decimal _discountPercent;
        /// <summary>
        /// Code of the stored partner for the caller to read once the dialog returns true; only
        /// AfterStore sets it to a code, and the constructor and any failed confirm leave it as an
        /// empty string.
        /// </summary>
        public string PartnerCode { get; private set; }

        /// <param name="discountCardCode">
        /// To fill in the CardCode from the Discount Card
        /// </param>
        public SamplePOSNewBuyerWindow(Window owner, string discountCardCode = "")
        {
            // InitializeComponent has to run first, because the card code prefill and
            // SetDefaultValues write to controls it creates.
            InitializeComponent();
            Owner = owner;

            // A null or whitespace card code leaves the field as it is; any other code is stored
            // trimmed, so " 123 " becomes "123".
            if (!string.IsNullOrWhiteSpace(discountCardCode))
            {
                TE_CardCode.Text = discountCardCode.Trim();
            }

            SetDefaultValues();
            ASFontHelper.SetFontSettings(this);
        }

        private void SetDefaultValues()
        {
            // _discountPercent is still 0 here, so the field starts as "0".
            DiscountPercentTextEdit.Text = _discountPercent.ToString();
            TE_Name.Focus();
            // Set explicitly because no LostFocus event has fired yet, so pad input goes to the
            // name field from the start.
            _currentFocusedElement = CurrentFocusedElement.Name;
            PartnerCode = "";
        }


        #region ButtonClickEvents
        private void SlashButton_Click(object sender, RoutedEventArgs e)
        {
            // The slash goes to the tracked field like a digit, which lets a birthday be typed as
            // day/month/year on the pad.
            ForwardSymbolToFocusedField(@"/");
        }
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            OnConfirmButtonPress();
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TabButton_Click(object sender, RoutedEventArgs e)
        {
            // Moves focus in a fixed cycle: Name, PhoneNumber, EmailAddress, CardCode, Group,
            // Birthday, DiscountPercent and back to Name; an unrecognised state also goes to Name.
            if (_currentFocusedElement == CurrentFocusedElement.Name)
                TE_PhoneNumber.Focus();
            else if (_currentFocusedElement == CurrentFocusedElement.PhoneNumber)
                TE_EmailAddress.Focus();
            else if (_currentFocusedElement == CurrentFocusedElement.EmailAddress)
                TE_CardCode.Focus();
            else if (_currentFocusedElement == CurrentFocusedElement.DiscountCardCode)
                BE_Group.Focus();
            else if (_currentFocusedElement == CurrentFocusedElement.Group)
                TE_Birthday.Focus();
            else if (_currentFocusedElement == CurrentFocusedElement.Birthday)
                DiscountPercentTextEdit.Focus();
            else if (_currentFocusedElement == CurrentFocusedElement.DiscountPercent)
                TE_Name.Focus();
            else
                TE_Name.Focus();
        }

        private void NumericTouchPadControlButton_Click(object? sender, SaleWindowHelper.ButtonClickEventArgs e)
        {
            // C clears the tracked field, BackSpace removes its last character, and Numeric
            // appends the button's text; only Numeric events carry that text, so the cast is done
            // only on that branch.
            if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.C)
                CButton_Click();
            else if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.BackSpace)
                BackButton_Click();
            else if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.Numeric)
                ForwardSymbolToFocusedField(((SaleWindowHelper.ButtonNumericClickEventArgs)e).ButtonText);
        }
        #endregion

        #region FocusHandling
        /// <summary>
        /// Each LostFocus handler records the field being left, so the state names the field last
        /// used rather than the one that now has focus.
        /// </summary>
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
        private void TE_Birthday_LostFocus(object sender, RoutedEventArgs e)
        {
            _currentFocusedElement = CurrentFocusedElement.Birthday;
        }
        private void BE_Group_LostFocus(object sender, RoutedEventArgs e)
        {
            _currentFocusedElement = CurrentFocusedElement.Group;
        }
        #endregion
        private void ThemedWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+Enter confirms from any field; it is marked handled before confirming so
                // the focused control does not also process the key.
                if (Core.UI.Constants.HotKeys.WithModifier.Control_Enter.Matches(this, e))
                {
                    e.Handled = true;
                    OnConfirmButtonPress();
                }
            }
            catch (Exception ex)
            {
                // Errors are passed to the shared error handler so a failure here does not escape
                // the key handler.
                Settings.ErrorHandler(ex, true);
            }
        }

        private void BE_Group_Click(object sender, RoutedEventArgs e)
        {
            // Opens a touch grid of partner groups; when the grid closes with true and a row is
            // selected, that row's Code goes into TE_Group, which FillDocument later stores as the
            // partner Type.
            PartnerGroups partnerGroups = new("", true, false);
            TouchGridControlWithExtraButtons<PartnerGroupDataProvider.DataRow> partnerGroupsWindow = new(this, partnerGroups, nameof(QuataVik.SME.Trade.UI.Constants.TradeDialogNames.PartnerGroupsTouchDialog));
            if (partnerGroupsWindow.ShowDialog().Value)
            {
                if (partnerGroupsWindow.SelectedRow is not null)
                {
                    TE_Group.EditValue = partnerGroupsWindow.SelectedRow.Code;
                }
            }
        }

        private void Validate()
        {
            // Upper bound for the discount percent: 999.99 passes, 1000 and above are rejected.
            const int maxValue = 1000;

            // The phone check compares the text exactly against every cached partner's Phone, with
            // no trimming, so "123 " does not match "123".
            if (!string.IsNullOrWhiteSpace(TE_PhoneNumber.Text) && IsPhoneNumberExists())
            {
                throw new ASException(TradeResources.PartnerWithCurrentPhoneNumberExists);
            }
            if (!string.IsNullOrWhiteSpace(TE_CardCode.Text))
            {
                // A non-blank card code is checked against user cards, discount cards and employee
                // cards; no return value is read, so a duplicate can stop the save only by
                // throwing.
                TradeSettings.CreateTradeClient()
                    .CommonServices.CheckUserCardsForUnique(TE_CardCode.Text, -1, false);
                TradeSettings.CreateTradeClient().CommonServices
                    .CheckDiscountCardForUnique(TE_CardCode.Text, -1, "", false);
                TradeSettings.CreateTradeClient().CommonServices
                    .CheckEmployeeCardForUnique(TE_CardCode.Text, -1, false);
            }
            // A blank field counts as 0; otherwise the trimmed text must parse as a decimal, and
            // "abc" is rejected with the percent label's text in the message.
            if (string.IsNullOrWhiteSpace(DiscountPercentTextEdit.Text))
            {
                _discountPercent = 0;
            }
            else
            {
                if (!decimal.TryParse(DiscountPercentTextEdit.Text.Trim(), out _discountPercent))
                {
                    throw new ASException(string.Format(TradeResources.FieldMustBeNumeric, TB_DiscountPercent.Text));
                }
                if (_discountPercent >= maxValue)
                {
                    // Reset before throwing so a rejected value such as 1500 is not carried on in
                    // _discountPercent.
                    _discountPercent = 0;
                    throw new ASException(string.Format(TradeResources.FieldValueMustBeLessThanParameter, TB_DiscountPercent.Text, maxValue));
                }
            }

            if (!string.IsNullOrWhiteSpace(TE_Birthday.Text))
            {
                if (!DateTime.TryParse(TE_Birthday.Text, out var birthday))
                {
                    throw new ASException(string.Format(QuataVik.SME.Common.Resources.FieldValueNotMatchFormat, QuataVik.SME.Common.Resources.DateOfBirth, TE_Birthday.Text, QuataVik.SME.Common.Resources.DateFormat));
                }
                // Only years 1901 to 2078 inclusive pass; an accepted date is written back as
                // dd/MM/yyyy, so a date entered as 5 March 1990 becomes "05/03/1990".
                if (birthday.Year > 1900 && birthday.Year < 2079)
                {
                    TE_Birthday.EditValue = birthday.ToString("dd/MM/yyyy");
                }
                else
                {
                    throw new ASException(QuataVik.SME.Common.Resources.InvalidYear);
                }

            }
        }
        private Partner FillDocument(string nameOfPartner)
        {
            // Builds a new partner from the form fields, marked as customer and not supplier, with
            // Name and FullCaption both set to the chosen name and the code taken from
            // NextPartner.
            Partner passenger = Settings.DirectoryService
                .Create<Partner>(Common.SmartEnums.DirectoryTypeSE.Partner.Value);
            passenger.Code = Settings.ParametersService.NextPartner();
            passenger.Name = nameOfPartner;
            passenger.FullCaption = nameOfPartner;
            passenger.Phone = TE_PhoneNumber.Text;
            passenger.Email = TE_EmailAddress.Text;
            passenger.Supplier = false;
            passenger.Customer = true;
            // Existing contracts are cleared so the partner ends up with exactly one default
            // contract, built from the card code and the validated discount.
            passenger.PartnerContracts.Clear();
            passenger.PartnerContracts.Add(PartnerContractHelper.AddDefaultContract(TE_CardCode.Text, _discountPercent));
            if (!string.IsNullOrWhiteSpace(TE_Birthday.Text))
            {
                // The birthday text is parsed again here, after Validate has rewritten it as
                // dd/MM/yyyy.
                passenger.Birthday = System.DateTime.Parse(TE_Birthday.Text).ToDateOnly();
            }
            passenger.Type = TE_Group.Text;
            return passenger;
        }
        private void AfterStore(Partner partnerDocument)
        {
            // Runs after Store, because it looks up the new partner by code in the trade cache and
            // sends its Id to the discount server.
            PartnerCode = partnerDocument.Code;

            if (Settings.ParametersService.ConnectTob2bquatavikDiscountServer())
            {
                PartnerCacheRow.ContractRow? contract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(PartnerCode, out PartnerCacheRow? partner);
                // Only a default contract that is a bonus card with a non-blank DiscountCard is
                // sent to the discount server; otherwise nothing more happens.
                if (contract != null && contract.IsBonusCard && !string.IsNullOrWhiteSpace(contract.DiscountCard))
                {
                    DiscountServerService.CreateCardInfo(partner!, contract);
                    TradeSettings.CreateTradeClient().CommonServices.EditDiscountServerData(partnerDocument.Id, contract.Contract, true);
                }
            }
        }
        private void OnConfirmButtonPress()
        {
            try
            {
                // GetNameOfPartner throws when name, phone and email are all blank, so that case
                // ends up in the catch below.
                string nameOfPartner = GetNameOfPartner();
                if (string.IsNullOrWhiteSpace(nameOfPartner))
                {
                    throw new ASException(TradeResources.OneOfTheFieldsMustBeFilledIn);
                }
                Validate();
                Partner partner = FillDocument(nameOfPartner);
                // Access checks are skipped when the AllowToRegisterNewBuyer parameter is true.
                Settings.DirectoryService.Store(partner, 
                    new DirStoreRequest { WithoutAccessCheck = Settings.ParametersService.AllowToRegisterNewBuyer()});
                AfterStore(partner);
                // DialogResult and Close are reached only when validation, store and AfterStore
                // all finish without an exception.
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                // An exception at any step, including AfterStore after the store has run, clears
                // PartnerCode and keeps the window open.
                PartnerCode = "";
                Settings.ErrorHandler(ex, true);
            }
        }

        private bool IsPhoneNumberExists()
        {
            return TradeSettings.TradeCacheService.Partner.GetList()
                    .Any(p => p.Phone == TE_PhoneNumber.Text);
        }

        private string GetNameOfPartner()
        {
            // The first non-blank of name, phone and email becomes the partner name, kept as typed
            // without trimming.
            if (!string.IsNullOrWhiteSpace(TE_Name.Text))
            {
                return TE_Name.Text;
            }
            if (!string.IsNullOrWhiteSpace(TE_PhoneNumber.Text))
            {
                return TE_PhoneNumber.Text;
            }
            if (!string.IsNullOrWhiteSpace(TE_EmailAddress.Text))
            {
                return TE_EmailAddress.Text;
            }
            throw new ASException(TradeResources.OneOfTheFieldsMustBeFilledIn);
        }
        /// <summary>
        /// Backspace handles name, phone, email, card code and discount percent; on the group or
        /// birthday field it does nothing, and an empty field is left as is.
        /// </summary>
        private void BackButton_Click()
        {
            if (_currentFocusedElement == CurrentFocusedElement.Name)
            {
                if (TE_Name.Text.Length > 0)
                {

                    // The field is emptied, focused, then given the shorter text; "abc" (length 3)
                    // becomes Left("abc", 2).
                    string text = TE_Name.Text;
                    TE_Name.Text = "";
                    TE_Name.Focus();
                    TE_Name.Text = text.Left(text.Length - 1);
                }
            }
            else if (_currentFocusedElement == CurrentFocusedElement.PhoneNumber)
            {
                if (TE_PhoneNumber.Text.Length > 0)
                {
                    string text = TE_PhoneNumber.Text;
                    TE_PhoneNumber.Text = "";
                    TE_PhoneNumber.Focus();
                    TE_PhoneNumber.Text = text.Left(text.Length - 1);
                }
            }
            else if (_currentFocusedElement == CurrentFocusedElement.EmailAddress)
            {
                if (TE_EmailAddress.Text.Length > 0)
                {
                    string text = TE_EmailAddress.Text;
                    TE_EmailAddress.Text = "";
                    TE_EmailAddress.Focus();
                    TE_EmailAddress.Text = text.Left(text.Length - 1);
                }
            }
            else if (_currentFocusedElement == CurrentFocusedElement.DiscountCardCode)
            {
                if (TE_CardCode.Text.Length > 0)
                {
                    string text = TE_CardCode.Text;
                    TE_CardCode.Text = "";
                    TE_CardCode.Focus();
                    TE_CardCode.Text = text.Left(text.Length - 1);
                }
            }
            else if (_currentFocusedElement == CurrentFocusedElement.DiscountPercent)
            {
                if (DiscountPercentTextEdit.Text.Length > 0)
                {
                    string text = DiscountPercentTextEdit.Text;
                    DiscountPercentTextEdit.Text = "";
                    DiscountPercentTextEdit.Focus();
                    DiscountPercentTextEdit.Text = text.Left(text.Length - 1);
                }
            }

        }

        /// <summary>
        /// Clears whichever of the seven tracked fields is current and puts focus back on it.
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
        /// Appends value to the tracked field using the same empty, focus, set order as backspace;
        /// the group field receives no pad input.
        /// </summary>
        private void ForwardSymbolToFocusedField(string value)
        {
            if (_currentFocusedElement == CurrentFocusedElement.Name)
            {
                string text = TE_Name.Text;
                TE_Name.Text = "";
                TE_Name.Focus();
                TE_Name.Text = text + value;
            }
            else if (_currentFocusedElement == CurrentFocusedElement.PhoneNumber)
            {
                string text = TE_PhoneNumber.Text;
                TE_PhoneNumber.Text = "";
                TE_PhoneNumber.Focus();
                TE_PhoneNumber.Text = text + value;
            }
            else if (_currentFocusedElement == CurrentFocusedElement.EmailAddress)
            {
                string text = TE_EmailAddress.Text;
                TE_EmailAddress.Text = "";
                TE_EmailAddress.Focus();
                TE_EmailAddress.Text = text + value;
            }
            else if (_currentFocusedElement == CurrentFocusedElement.DiscountCardCode)
            {
                string text = TE_CardCode.Text;
                TE_CardCode.Text = "";
                TE_CardCode.Focus();
                TE_CardCode.Text = text + value;
            }
            else if (_currentFocusedElement == CurrentFocusedElement.DiscountPercent)
            {
                string text = DiscountPercentTextEdit.Text;
                DiscountPercentTextEdit.Text = "";
                DiscountPercentTextEdit.Focus();
                DiscountPercentTextEdit.Text = text + value;
            }
            else if (_currentFocusedElement == CurrentFocusedElement.Birthday)
            {
                string text = TE_Birthday.Text;
                TE_Birthday.Text = "";
                TE_Birthday.Focus();
                TE_Birthday.Text = text + value;
            }
        }
    }
}
