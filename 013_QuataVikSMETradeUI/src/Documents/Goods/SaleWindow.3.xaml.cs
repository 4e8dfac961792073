// ReSharper disable AssignmentInConditionalExpression
// ReSharper disable RedundantArgumentDefaultValue

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    using QuataVik.SME.Client;
    using QuataVik.SME.Common;
    using QuataVik.SME.Common.Models.Documents;
    using QuataVik.SME.Core.UI;
    using QuataVik.SME.Core.UI.Enums;
    using QuataVik.SME.Core.UI.Helpers;
    using QuataVik.SME.Trade.Client;
    using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
    using QuataVik.SME.Trade.UI.Documents.Base;
    using QuataVik.SME.Trade.UI.Helpers;
    using QuataVik.SME.Trade.UI.Models;
    using QuataVik.SME.Trade.UI.SmartEnums;
    using DevExpress.Xpf.Core;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.Grid;
    using UserControl = System.Windows.Controls.UserControl;

    using QuataVik.SME.Trade.Common;
    using QuataVik.SME.Trade.Common.Models;
    using QuataVik.SME.Trade.Common.Parameters;
    using QuataVik.SME.Trade.Common.SmartEnums;

    using MessageBox = DevExpress.Xpf.Core.DXMessageBox;
    using TradeResources = QuataVik.SME.Trade.Common.Resources;

    public partial class SaleWindow
    {
        /// <summary>
        /// Connects the sale window's grid, row-change event and touch button pads to their
        /// handlers, builds the grid's icon formatting rules, and maps configured hot keys to
        /// button commands while printing those keys on the pad buttons. Which pad receives
        /// handlers and key labels depends on TouchMode: TouchScreen uses one pad,
        /// TouchScreenWithFavorites uses a base pad and an alternate pad, and any other mode gets
        /// neither. The defer action stores the current rows as a draft and starts over, and the
        /// save action either prints a check or saves the document. Every `+=` here adds another
        /// subscription, so calling this more than once makes each handler run once per call.
        /// </summary>
        private void AddNotXamlEventHandlers()
        {
            RowInfoChangedEvent += OnRowInfoChanged;

            InnerView.FocusedRowHandleChanged += InnerView_FocusedRowHandleChanged;
            InnerView.GotFocus += InnerView_GotFocus;
            InnerView.MouseLeftButtonUp += InnerView_MouseLeftButtonUp;
            // Only one pad branch can run, since TouchMode is compared with two different values;
            // in any other mode no pad click is handled from here.
            if (TouchMode == POSScreenModesSE.TouchScreen.Value)
            {
                _saleTouchModeButtonsPadUserControl.ButtonClick += SaleTouchButtonsPadUserControl_ButtonClick;
            }
            else if (TouchMode == POSScreenModesSE.TouchScreenWithFavorites.Value)
            {
                // In favorites mode the commands are split across two pads, each with its own
                // click handler, which matches the split of key labels in UpdateKeyGestures.
                _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonClick += SaleTouchButtonsPad1BaseUserControl_ButtonClick;
                _saleTouchModeWithFavoritesAltModeButtonsPadUserControl.ButtonClick += SaleTouchButtonsPad1AltUserControl_ButtonClick;
            }
        }

        /// <summary>
        /// Returns conditional formats for the grid. The list holds either one rule (gift icon
        /// only) or three when marking is enabled. Each rule puts an icon in a single column's cell
        /// when its expression is true for the row.
        /// </summary>
        private List<AsFormatting> CreateFormatingList()
        {
            var gift = new UserDefinedFormat { IconUri = "gift_small_16.svg" };
            var formatingList = new List<AsFormatting>
            {
                new AsCondititionFormat
                {
                    // The gift icon goes in the ItemCode cell of rows whose IsGift is true.
                    // ApplyToRow false keeps the format on that cell instead of the whole row, and
                    // IsFixed is false here, unlike the two marking rules.
                    Expression = "[IsGift] = True",
                    FieldName = "ItemCode",
                    FormatName = "Custom",
                    ApplyToRow = false,
                    CustomFormat = gift,
                    IsFixed = false
                }
            };

            // The marking icons are added only when marking is in use, so without it the
            // IsRowMarkable and MarkingHasMismatch fields never affect the grid.
            if (_useMarking)
            {
                // A blue marking icon in the Quantity cell for rows flagged as markable.
                var mdOk = new UserDefinedFormat { IconUri = "datamatrix_blue_16.svg" };
                formatingList.Add(new AsCondititionFormat
                {
                    Expression = "[IsRowMarkable] = True",
                    FieldName = "Quantity",
                    FormatName = "Custom",
                    ApplyToRow = false,
                    CustomFormat = mdOk,
                    IsFixed = true
                });

                // A red marking icon, also in the Quantity cell, for rows whose MarkingHasMismatch
                // is true. It targets the same column as the blue icon, so a row meeting both
                // conditions matches both rules.
                var mdBad = new UserDefinedFormat { IconUri = "datamatrix_red_16.svg" };
                formatingList.Add(new AsCondititionFormat
                {
                    Expression = "[MarkingHasMismatch] = True",
                    FieldName = "Quantity",
                    FormatName = "Custom",
                    ApplyToRow = false,
                    CustomFormat = mdBad,
                    IsFixed = true
                });
            }

            return formatingList;
        }

        /// <summary>
        /// Both steps read hot keys from the parameters service on their own. One fills the command
        /// lookup used for keyboard input, and the other only changes the text shown on the pads.
        /// </summary>
        private void KeyGestureConfigs()
        {
            FillButtonCommandByKeyGesture();
            UpdateKeyGestures();
        }

        /// <summary>
        /// Maps each hot key value read from the parameters service to a button command. Writes use
        /// the indexer, so if two settings return the same key, that key stays mapped to the
        /// command assigned later in this list. Entries for the current keys are overwritten on
        /// each call, but an entry stored under a key that has since changed is not removed here.
        /// </summary>
        private void FillButtonCommandByKeyGesture()
        {
            // FocusOnInputField has a hot key but no pad label in UpdateKeyGestures, so the only
            // way to reach it from here is the keyboard.
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.MTBillInputValueHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.FocusOnInputField;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.MTBillSummaCashHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.Cash;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.MTBillSalePriceHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.Price;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.MTBillBarCodeEnterHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.BarCode;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.MTBillCodeEnterHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.Code;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.MTBillMTListLikeNameHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.SelectMT;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.MTBillQtyEnterHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.QTY;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.MTBillPrintBillHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.PrintWithCount;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.MTBillPrintECRCheckHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.PrintCheck;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.MTBillPlCardPaymentHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.NotCash;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.MTBillUsePrePaymentHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.FromPrePay;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.MTBillUseBonusHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.UseBonus;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.MTBillAddToBonusHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.AddToBonus;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.MTBillFavoritesHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.MTFavorites;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.MTBillErasePaymentsHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.ClearPayment;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.POSContinueHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.Continue;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.POSDeferSaleHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.Defer;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.POSReturnHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.Return;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.POSPartnerCardHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.Card;
            // CreditSale gets a label only on the favorites alternate pad. QtyUnit on the next
            // line gets no label in either mode.
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.MTBillCreditHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.CreditSale;
            _buttonCommandByKeyGesturesDictionary[ParametersExtensions.UnitCodeSwitchHotKey(Settings.ParametersService)] = SaleWindowHelper.ButtonCommands.QtyUnit;
        }

        /// <summary>
        /// Writes each configured hot key in parentheses into the label of the matching pad button.
        /// For example, a key setting returned as F5 shows as "(F5)". Labels are set only for the
        /// pads of the active touch mode, and other modes change nothing.
        /// </summary>
        private void UpdateKeyGestures()
        {
            if (TouchMode == POSScreenModesSE.TouchScreen.Value)
            {
                // TouchScreen mode has a single pad, so all eighteen labeled commands go on it.
                _saleTouchModeButtonsPadUserControl.ButtonCashKeyGesture.Text = $"({ParametersExtensions.MTBillSummaCashHotKey(Settings.ParametersService)})";
                _saleTouchModeButtonsPadUserControl.ButtonPriceKeyGesture.Text = $"({ParametersExtensions.MTBillSalePriceHotKey(Settings.ParametersService)})";
                _saleTouchModeButtonsPadUserControl.ButtonFromPrePayKeyGesture.Text = $"({ParametersExtensions.MTBillUsePrePaymentHotKey(Settings.ParametersService)})";
                _saleTouchModeButtonsPadUserControl.ButtonBarCodeKeyGesture.Text = $"({ParametersExtensions.MTBillBarCodeEnterHotKey(Settings.ParametersService)})";
                _saleTouchModeButtonsPadUserControl.ButtonCodeKeyGesture.Text = $"({ParametersExtensions.MTBillCodeEnterHotKey(Settings.ParametersService)})";
                _saleTouchModeButtonsPadUserControl.ButtonSelectMTKeyGesture.Text = $"({ParametersExtensions.MTBillMTListLikeNameHotKey(Settings.ParametersService)})";
                _saleTouchModeButtonsPadUserControl.ButtonQTYKeyGesture.Text = $"({ParametersExtensions.MTBillQtyEnterHotKey(Settings.ParametersService)})";
                _saleTouchModeButtonsPadUserControl.PrintButtonKeyGesture.Text = $"({ParametersExtensions.MTBillPrintBillHotKey(Settings.ParametersService)})";
                _saleTouchModeButtonsPadUserControl.PrintECRCheckButtonKeyGesture.Text = $"({ParametersExtensions.MTBillPrintECRCheckHotKey(Settings.ParametersService)})";
                _saleTouchModeButtonsPadUserControl.ButtonNoCashKeyGesture.Text = $"({ParametersExtensions.MTBillPlCardPaymentHotKey(Settings.ParametersService)})";
                _saleTouchModeButtonsPadUserControl.ButtonUseBonusKeyGesture.Text = $"({ParametersExtensions.MTBillUseBonusHotKey(Settings.ParametersService)})";
                _saleTouchModeButtonsPadUserControl.ButtonAddToBonusKeyGesture.Text = $"({ParametersExtensions.MTBillAddToBonusHotKey(Settings.ParametersService)})";
                _saleTouchModeButtonsPadUserControl.ButtonMTFavoritesKeyGesture.Text = $"({ParametersExtensions.MTBillFavoritesHotKey(Settings.ParametersService)})";
                _saleTouchModeButtonsPadUserControl.ButtonClearPaymentKeyGesture.Text = $"({ParametersExtensions.MTBillErasePaymentsHotKey(Settings.ParametersService)})";
                _saleTouchModeButtonsPadUserControl.ButtonContinueKeyGesture.Text = $"({ParametersExtensions.POSContinueHotKey(Settings.ParametersService)})";
                _saleTouchModeButtonsPadUserControl.ButtonDeferKeyGesture.Text = $"({ParametersExtensions.POSDeferSaleHotKey(Settings.ParametersService)})";
                _saleTouchModeButtonsPadUserControl.ButtonReturnKeyGesture.Text = $"({ParametersExtensions.POSReturnHotKey(Settings.ParametersService)})";
                _saleTouchModeButtonsPadUserControl.ButtonCardKeyGesture.Text = $"({ParametersExtensions.POSPartnerCardHotKey(Settings.ParametersService)})";
            }
            else if (TouchMode == POSScreenModesSE.TouchScreenWithFavorites.Value)
            {
                // In favorites mode these eight labels go on the base pad. The ten on the
                // alternate pad below are different commands, except ClearPayment, which appears
                // on both pads.
                _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonQTYKeyGesture.Text = $"({ParametersExtensions.MTBillQtyEnterHotKey(Settings.ParametersService)})";
                _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCashKeyGesture.Text = $"({ParametersExtensions.MTBillSummaCashHotKey(Settings.ParametersService)})";
                _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonNameKeyGesture.Text = $"({ParametersExtensions.MTBillMTListLikeNameHotKey(Settings.ParametersService)})";
                _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonNoCashKeyGesture.Text = $"({ParametersExtensions.MTBillPlCardPaymentHotKey(Settings.ParametersService)})";
                _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCardKeyGesture.Text = $"({ParametersExtensions.POSPartnerCardHotKey(Settings.ParametersService)})";
                _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonClearPaymentKeyGesture.Text = $"({ParametersExtensions.MTBillErasePaymentsHotKey(Settings.ParametersService)})";
                _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonReturnKeyGesture.Text = $"({ParametersExtensions.POSReturnHotKey(Settings.ParametersService)})";
                _saleTouchModeWithFavoritesButtonsPadUserControl.PrintECRCheckButtonKeyGesture.Text = $"({ParametersExtensions.MTBillPrintECRCheckHotKey(Settings.ParametersService)})";

                // Alternate pad labels. Credit sale appears here, although the single-pad mode has
                // no label for it.
                _saleTouchModeWithFavoritesAltModeButtonsPadUserControl.ButtonCodeKeyGesture.Text = $"({ParametersExtensions.MTBillCodeEnterHotKey(Settings.ParametersService)})";
                _saleTouchModeWithFavoritesAltModeButtonsPadUserControl.ButtonFromPrePayKeyGesture.Text = $"({ParametersExtensions.MTBillUsePrePaymentHotKey(Settings.ParametersService)})";
                _saleTouchModeWithFavoritesAltModeButtonsPadUserControl.ButtonBarCodeKeyGesture.Text = $"({ParametersExtensions.MTBillBarCodeEnterHotKey(Settings.ParametersService)})";
                _saleTouchModeWithFavoritesAltModeButtonsPadUserControl.ButtonCreditSaleHotKey.Text = $"({ParametersExtensions.MTBillCreditHotKey(Settings.ParametersService)})";
                _saleTouchModeWithFavoritesAltModeButtonsPadUserControl.ButtonUseBonusKeyGesture.Text = $"({ParametersExtensions.MTBillUseBonusHotKey(Settings.ParametersService)})";
                _saleTouchModeWithFavoritesAltModeButtonsPadUserControl.ButtonClearPaymentKeyGesture.Text = $"({ParametersExtensions.MTBillErasePaymentsHotKey(Settings.ParametersService)})";
                _saleTouchModeWithFavoritesAltModeButtonsPadUserControl.ButtonAddToBonusKeyGesture.Text = $"({ParametersExtensions.MTBillAddToBonusHotKey(Settings.ParametersService)})";
                _saleTouchModeWithFavoritesAltModeButtonsPadUserControl.PrintButtonKeyGesture.Text = $"({ParametersExtensions.MTBillPrintBillHotKey(Settings.ParametersService)})";
                _saleTouchModeWithFavoritesAltModeButtonsPadUserControl.ButtonContinueKeyGesture.Text = $"({ParametersExtensions.POSContinueHotKey(Settings.ParametersService)})";
                _saleTouchModeWithFavoritesAltModeButtonsPadUserControl.ButtonDeferKeyGesture.Text = $"({ParametersExtensions.POSDeferSaleHotKey(Settings.ParametersService)})";
            }
        }

        /// <summary>
        /// Saves the current rows as a draft and then starts a new document, but only when the
        /// defer-button parameter is enabled. When it is disabled, the method does nothing and
        /// shows no message.
        /// </summary>
        private void OnDeferButtonClick()
        {
            if (ParametersExtensions.POSDeferSaleShowButton(Settings.ParametersService))
            {
                // A sale with no material rows is refused with an ASException carrying the
                // empty-list validation text, before any store request is built or saved.
                if (_materialsRowsList.Count == 0)
                {
                    throw new ASException(TradeResources.ValidateEmptyMtList);
                }

                // The request stores the document in the Draft state and sets WithoutAccessCheck,
                // so deferring uses the same InnerSave path as a normal store but with these two
                // flags.
                var request = new StoreRequest
                {
                    State = (byte)DocumentStateSE.Draft,
                    WithoutAccessCheck = true
                };

                InnerSave(request);

                // The message template depends on whether the document is a sale or a return from
                // a customer. Either way, the document number is read from the header text here,
                // before NewAfterStore runs. The last argument is an empty string.
                TradeNotificationHelper.ShowTradeDefaultNotification(
                    TradeResources.Defer,
                    string.Format(
                        _docIsSale
                            ? TradeResources.MTBillDeferd
                            : TradeResources.MTRetFromCustomerDeferd,
                        SaleHeader.TB_SaleNum.Text),
                    string.Empty);

                // Runs only after InnerSave has returned. If InnerSave throws, neither the
                // notification nor this call happens.
                NewAfterStore(true);
            }
        }

        /// <summary>
        /// Handles the save action in one of two ways, chosen by the _saveAndPrintECR flag.
        /// </summary>
        private void OnSaveSaleClick()
        {
            // When the flag is set, PrintCheck is called and the method returns at once, so
            // SaveSaleDocument is not called from this method on that path.
            if (_saveAndPrintECR)
            {
                PrintCheck();
                return;
            }

            // When the flag is off, the document is saved with the argument true and no check is
            // printed here.
            SaveSaleDocument(true);
        }
    }
}
