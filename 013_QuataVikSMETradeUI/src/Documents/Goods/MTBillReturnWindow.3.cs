/*
 * Builds the grid's conditional formats for marked goods and prepares a goods-return document in
 * three states: new, reset after a save, and edit. OnNew fills header defaults (owner, date, cash
 * desk, storage, retail flag, currency, POS terminal data). In edit mode it also totals the return
 * rows and applies rounding. When the base document is a sales bill, it copies the consultant and
 * the payment split from it. OnNewAfterSave clears rows, sums and base links so the next return
 * starts empty, and OnEdit locks item and unit columns for returns tied to a base document. All
 * three hide fields in simple mode and then initialize the pole display.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.Cloud.Client;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Trade.Client;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods {
    public partial class MTBillReturnWindow : TradeDocumentWindow<MTBillReturn>
    {
        /// <summary>
        /// Մարկետնգի պայմանական ֆորմատներն են
        /// </summary>
        private List<AsFormatting> CreateFormatingList()
        {
            // The list stays empty when marking is off, so no marking formats reach the grid in
            // that case.
            List<AsFormatting> formatList = new List<AsFormatting>();
            if (_useMarking)
            {
                // Shows a blue icon in the Quantity cell of rows that have a nonzero quantity and
                // a markable item.
                var userDefinedFormat = new UserDefinedFormat() { IconUri = "datamatrix_blue_16.svg" };
                var conditionFormat = new AsCondititionFormat()
                {
                    Expression = "[Quantity] <> 0.0m And [IsRowMarkable] = True",
                    FieldName = "Quantity",
                    FormatName = "Custom",
                    ApplyToRow = false,
                    CustomFormat = userDefinedFormat,
                    IsFixed = true
                };
                formatList.Add(conditionFormat);

                // Shows a red icon in the same Quantity cell for rows with a marking mismatch, so
                // a mismatched markable row matches both icon conditions.
                userDefinedFormat = new UserDefinedFormat() { IconUri = "datamatrix_red_16.svg" };
                conditionFormat = new AsCondititionFormat()
                {
                    Expression = "[MarkingHasMismatch] = True",
                    FieldName = "Quantity",
                    FormatName = "Custom",
                    ApplyToRow = false,
                    CustomFormat = userDefinedFormat,
                    IsFixed = true
                };
                formatList.Add(conditionFormat);

                // The colours depend on the theme. The dark theme uses lighter red text on a dark
                // red background, and the light theme uses strong red on pale red. Either way they
                // apply only to the MarkingStatus cell of a mismatched row.
                userDefinedFormat = Settings.IsDarkTheme ? new UserDefinedFormat() { ForegroundColor = "#FF6666", BackgroundColor = "#663333" } : new UserDefinedFormat() { ForegroundColor = "#E50000", BackgroundColor = "#FFCCCC" };
                conditionFormat = new AsCondititionFormat()
                {
                    Expression = "[MarkingHasMismatch] = True",
                    FieldName = "MarkingStatus",
                    FormatName = "Custom",
                    ApplyToRow = false,
                    CustomFormat = userDefinedFormat,
                    IsFixed = true
                };
                formatList.Add(conditionFormat);
            }

            return formatList;
        }

        protected override void OnNew()
        {
            base.OnNew();

            // Re-read on every new, after-save and edit pass, so a changed parameter applies to
            // the next document opened.
            _connectTob2bquatavikDiscountServer = TradeSettings.ParametersService.ConnectTob2bquatavikDiscountServer();

            _owner.Code = Settings.LoginService.UserName;
            // With date changes allowed, the hosting environment's current date is used; otherwise
            // the local calendar date, as a date-only value.
            _date.EditValue = _allowChangeDate ? Settings.HostingEnvironment.CurrentDate : DateTime.Today.ToDateOnly();

            // The default cash desk only fills an empty desk. The warning appears only when that
            // default exists in the cache but is unavailable to the user, and the code is kept
            // anyway.
            if (string.IsNullOrWhiteSpace(_cashDesk.Code))
            {
                _cashDesk.Code = TradeSettings.ParametersService.DefaultCash();
                if (!string.IsNullOrWhiteSpace(_cashDesk.Code) && TradeSettings.TradeCacheService.Cash.GetItem(_cashDesk.Code) != null && !TradeSettings.CreateTradeClient().CommonServices.IsCashDeskAvailable(_cashDesk.Code))
                {
                    MessageBox.Show(String.Format(TradeResources.CashDeskNotAvailForUser, Settings.LoginService.UserName, _cashDesk.Code), TradeResources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }

            // Called once the cash desk code is settled above.
            SetCashierShiftNumber();

            // Availability is checked for the default storage, not the current one. If the default
            // is unavailable, the storage is cleared even if it already had a value; otherwise the
            // default only fills an empty storage.
            if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(TradeSettings.ParametersService.DefaultStorage()))
            {
                MessageBox.Show(String.Format(TradeResources.StorageNotAvailForUser, Settings.LoginService.UserName, TradeSettings.ParametersService.DefaultStorage()), Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
                _storage.Code = "";
            }
            else if (string.IsNullOrWhiteSpace(_storage.Code))
            {
                _storage.Code = TradeSettings.ParametersService.DefaultStorage();
            }

            // The retail flag comes from the document's storage, or from the default storage when
            // the document has none. A storage missing from the cache counts as non-retail.
            if (string.IsNullOrWhiteSpace(PO.Storage))
            {
                _retail = TradeSettings.TradeCacheService.Storage.GetItem(TradeSettings.ParametersService.DefaultStorage())?.Retail ?? false;
            }
            else
            {
                _retail = TradeSettings.TradeCacheService.Storage.GetItem(PO.Storage)?.Retail ?? false;
            }

            // For non-edit modes the rounding remainder is reset and the currency is forced to AMD
            // for retail storages.
            if (_viewMode != WindowViewMode.Edit)
            {
                _sumFromRound = 0.0m;
                _currCode.Code = _retail ? "AMD" : TradeSettings.ParametersService.DefaultMTBillCurr();
                _salesConsultant.Code = TradeSettings.ParametersService.DefaultSalesConsultant();
                if (!string.IsNullOrWhiteSpace(_cashDesk.Code))
                {
                    // Takes the first non-cash entry of Type 5 for this desk and copies its
                    // device, bank partner, contract and terminal address onto the document. If
                    // the desk has no such entry, these values are left as they were.
                    var nonCashInfo = TradeSettings.TradeCacheService.Cash.GetNonCashInfoListByCashCode(_cashDesk.Code).FirstOrDefault(x => x.Type == 5);
                    if (nonCashInfo != null)
                    {
                        PO.POSTerminalType = nonCashInfo.Device;
                        PO.BankAcquiring.PartnerCode = nonCashInfo.Partner;
                        PO.BankAcquiring.ContractCode = nonCashInfo.Contract;
                        PO.POSTerminalAddress = nonCashInfo.POSTerminalAddress;
                    }
                }
                else
                {
                    PO.POSTerminalType = POSTerminalTypesSE.None.Value;
                }
            }
            else
            {
                // Edit mode recomputes the total from rows that are not marked deleted.
                decimal mtBillSum = 0.0m;
                if (!_isShowStorageColInMTBill)
                {
                    _isShowStorageColInMTBill = false;

                    // With the storage column hidden, every row, deleted ones included, is given
                    // the header storage.
                    foreach (var mTRet in _mtBillReturnList)
                    {
                        mTRet.Storage = _storage.Code;

                        if (!mTRet.IsDeleted)
                        {
                            mtBillSum += mTRet.Summa;
                        }
                    }
                }
                else
                {
                    foreach (var mTRet in _mtBillReturnList)
                    {
                        if (!mTRet.IsDeleted)
                        {
                            mtBillSum += mTRet.Summa;
                        }
                    }
                }

                _summaPayByBonus.EditValue = 0.0m;
                // Rounding applies only when a rounding degree is configured. _sumFromRound keeps
                // the difference between rounded and raw totals, e.g. raw 1234.50 rounded to 1235
                // stores 0.50 and displays 1235.
                if (!string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillRoundDegree()))
                {
                    _summa.Value = mtBillSum;
                    _sumFromRound = Methods.RoundPrice(mtBillSum, TradeSettings.ParametersService.MTBillRoundDegree(), TradeSettings.ParametersService.MTBillSummRoundUp()) - _summa.Value;
                    _summa.EditValue = _summa.Value + _sumFromRound;
                }

                UpdateChangeOrPaySum();
            }

            // An empty currency is treated as AMD with rate and base 1. Any other currency fetches
            // its rate for the document's date.
            if (String.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD")
            {
                _currCode.Code = "AMD";
                PO.ExchangeRate.Rate = 1.0m;
                PO.ExchangeRate.Base = 1.0m;
            }
            else
            {
                var exRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                PO.ExchangeRate.Rate = exRate.Rate;
                PO.ExchangeRate.Base = exRate.Base;
            }

            // For a return based on a sales bill, the payment split is copied only when the bill
            // was paid entirely in cash or entirely by card.
            if (BaseDocument != null && BaseDocument.POType == (short)DocumentTypeSE.MTBill)
            {
                var mtBill = (MTBill)BaseDocument;
                _salesConsultant.Code = mtBill.SalesConsultant;
                if (mtBill.SummaPlCard == 0.0m && mtBill.SummaCredit == 0.0m && mtBill.SummaPayByBonus == 0.0m && mtBill.SummaPrePayment == 0.0m)
                {
                    // Cash-only bill: the amount returned in cash is cash paid minus change minus
                    // bonus added, e.g. 10000 - 500 - 200 = 9300.
                    _summaCash.Value = (mtBill.SummaCash - mtBill.SummaChange - mtBill.SumAddedBonus).Value;
                }
                else if (mtBill.SummaCash == 0.0m && mtBill.SummaCredit == 0.0m && mtBill.SummaPayByBonus == 0.0m && mtBill.SummaPrePayment == 0.0m)
                {
                    // Card-only bill: the card amount is copied, cash is zeroed and the cash item
                    // is shown. Mixed payments leave both fields untouched.
                    _summaPlCard.Value = mtBill.SummaPlCard.Value;
                    _summaCash.Value = 0.0m;
                    ((LayoutItemWithRequired)_summaCash.Parent).Visibility = Visibility.Visible;
                }

                // Unlike the edit branch, rounding here runs without checking whether a rounding
                // degree is configured.
                _sumFromRound = Methods.RoundPrice(_summa.Value, TradeSettings.ParametersService.MTBillRoundDegree(), TradeSettings.ParametersService.MTBillSummRoundUp()) - _summa.Value;
                _summa.EditValue = _summa.Value + _sumFromRound;
                UpdateChangeOrPaySum();
            }

            if (_mtBillSimpleMode)
            {
                HideFieldsForMTBillReturnSimpleMode();
            }

            // The flag tells the pole display whether the document is being edited.
            InitPoleDisplay(_viewMode == WindowViewMode.Edit);
        }

        /// <summary>
        /// Collapses the header items that simple mode does not use. A payment editor is collapsed
        /// only when its amount is zero, so a nonzero amount stays visible. The two bonus columns
        /// are hidden and removed from the column chooser so users cannot bring them back.
        /// </summary>
        private void HideFieldsForMTBillReturnSimpleMode()
        {
            ((LayoutItemWithRequired)_currCode.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_storage.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_partner.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_salesConsultant.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_comment.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;

            // These checks collapse the editor itself, not its layout item.
            if(_summaCredit.Value == 0.0m)
                _summaCredit.Visibility = Visibility.Collapsed;
            if(_summaPlCard.Value == 0.0m)
                _summaPlCard.Visibility = Visibility.Collapsed;
            if(_summaPrePayment.Value == 0.0m)
                _summaPrePayment.Visibility = Visibility.Collapsed;
            if(_summaPayByBonus.Value == 0.0m)
                _summaPayByBonus.Visibility = Visibility.Collapsed;

            _accumulatedBonusCol.Visible = false;
            _accumulatedBonusCol.ShowInColumnChooser = false;
            _usedBonusSummCol.Visible = false;
            _usedBonusSummCol.ShowInColumnChooser = false;
        }

        protected override void OnNewAfterSave()
        {
            _connectTob2bquatavikDiscountServer = TradeSettings.ParametersService.ConnectTob2bquatavikDiscountServer();

            // The receipt numbers are cleared before the base after-save logic runs.
            _ecrCheckNum.Text = "";
            _prePaymentECRCheckNum.Text = "";

            base.OnNewAfterSave();

            // Drops the link to the base document and all return rows, and resets the row counter
            // together with the list.
            BaseDocument = null;
            _mtBillReturnList.Clear();
            _maxRowID = 0;
            _sumFromRound = 0.0m;
            _partner.Code = "";
            _nonCashPaymentMethod = NonCashPaymentMethodsSE.None.Value;

            // Same terminal lookup as in OnNew, repeated because the cash desk may keep its value
            // across saves.
            if (!string.IsNullOrWhiteSpace(_cashDesk.Code))
            {
                var nonCashInfo = TradeSettings.TradeCacheService.Cash.GetNonCashInfoListByCashCode(_cashDesk.Code).FirstOrDefault(x => x.Type == 5);
                if (nonCashInfo != null)
                {
                    PO.POSTerminalType = nonCashInfo.Device;
                    PO.BankAcquiring.PartnerCode = nonCashInfo.Partner;
                    PO.BankAcquiring.ContractCode = nonCashInfo.Contract;
                    PO.POSTerminalAddress = nonCashInfo.POSTerminalAddress;
                }
            }
            else
            {
                PO.POSTerminalType = POSTerminalTypesSE.None.Value;
            }

            // The contract and price list type return to their stored parameter values.
            PO.PartnerContractGroup.ContractCode = _contract;
            _priceListType = _priceListTypeParam;

            // Every sum editor is zeroed so no amount carries over to the next return.
            _summa.EditValue = 0.0m;
            _summaCash.EditValue = 0.0m;
            _summaChange.EditValue = 0.0m;
            _summaCredit.EditValue = 0.0m;
            _summaPlCard.EditValue = 0.0m;
            _summaPayByBonus.EditValue = 0.0m;
            _summaPrePayment.EditValue = 0.0m;
            _owner.Code = Settings.LoginService.UserName;
            _comment.Text = "";
            // hide empty fields 
            ((LayoutItemWithRequired)_summaCredit.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_summaPlCard.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_summaPrePayment.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;

            (_summaChange.Parent as LayoutItem).Label = TradeResources.ForReturn;
            ((LayoutItemWithRequired)_summaChange.Parent).Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#dd0326");
            // The change field is relabeled as the return amount and drawn in red, both the layout
            // item and the editor.
            _summaChange.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#dd0326");

            if (_mtBillSimpleMode)
            {
                HideFieldsForMTBillReturnSimpleMode();
            }

            if (_isShowInfoPanel)
            {
                // The info panel is cleared asynchronously through the dispatcher, not inline.
                Dispatcher.BeginInvoke(new DelegateClearInfoPanel(CleanInfoPanel));
            }

            InitPoleDisplay(false);

            // Marks the input field to receive focus when the window is next activated.
            _setFocusOnActivation = _inputValue;
        }

        protected override void OnEdit()
        {
            base.OnEdit();

            _connectTob2bquatavikDiscountServer = TradeSettings.ParametersService.ConnectTob2bquatavikDiscountServer();

            // A return with a base document keeps the base's rows: item and unit become read-only,
            // and adding or duplicating rows is disabled.
            if (BaseISN != Guid.Empty)
            {
                _mtBillReturnGrid.Grid.Columns["ItemCode"].ReadOnly = true;
                _mtBillReturnGrid.Grid.Columns["UnitCode"].ReadOnly = true;
                _mtBillReturnGrid.AllowAdd = false;
                _mtBillReturnGrid.AllowDuplicate = false;
            }

            if (_mtBillSimpleMode)
            {
                HideFieldsForMTBillReturnSimpleMode();
            }

            // Edit mode always initializes the pole display with the edit flag set.
            InitPoleDisplay(true);
        }
    }
}
