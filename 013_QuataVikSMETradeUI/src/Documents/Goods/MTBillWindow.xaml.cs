/*
 * Handles gift lines, bonus checks and form resets for the MTBill window, a partial class whose
 * other members (the grid list, calculators, row helpers) are used here. Gift rows come from
 * discounts and gift sets: the material is looked up in the trade cache, then AddGiftItemToList
 * builds the grid row, gives it an id from _maxRowID, can spread its quantity over expiry dates,
 * and recalculates prices and the document total. OnNew, OnNewAfterSave and OnEdit each call the
 * base handler, then fill defaults from ParametersService, set POS terminal data from the cash
 * desk's non-cash info and apply simple mode. They share _mtBillList, _maxRowID, _sumFromRound and
 * PO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Services;
using Ardalis.SmartEnum;
using DevExpress.Xpf.Core;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// MTBill Window
    /// </summary>
    public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
    {
        #region Gift

        /// <summary>
        /// Adds gift lines from two sources. The first is discounts whose UseType is Gift, using
        /// GiftGoodID, GiftPrice and GiftQuantity. The second is every gift set row, with no
        /// filter, using MTSourceID, Summ and QTY. When the cache has no material for an id, the
        /// entry is skipped without any message.
        /// </summary>
        private void AddGiftGoodsToDoc(List<DiscountCacheRow> docDiscounts, List<MTComplectsPartsDataProvider.DataRow> docGiftSets)
        {
            //Gift Calculation
            foreach (DiscountCacheRow discountCacheRow in docDiscounts)
            {
                if (discountCacheRow.UseType == UsageMethodsSE.Gift.Value)
                {
                    MaterialCacheRow giftGoodMaterialRow = TradeSettings.TradeCacheService.Material.GetItemById(discountCacheRow.GiftGoodID, false);
                    if (giftGoodMaterialRow != null)
                    {
                        AddGiftItemToList(giftGoodMaterialRow, discountCacheRow.GiftPrice, discountCacheRow.GiftQuantity);
                    }
                }
            }

            foreach (var giftSetRow in docGiftSets)
            {
                // Gift set rows use Summ as the price passed to AddGiftItemToList, the same slot
                // that discount gifts fill with GiftPrice.
                MaterialCacheRow materialRow = TradeSettings.TradeCacheService.Material.GetItemById(giftSetRow.MTSourceID, false);
                if (materialRow != null)
                {
                    AddGiftItemToList(materialRow, giftSetRow.Summ, giftSetRow.QTY);
                }
            }
        }

        /// <summary>
        /// Asks the user to pick one gift per selectable gift-set discount. A discount takes part
        /// only if it is a GiftSet discount, has SelectGift set and has rows under its Code in
        /// docGiftSets. Chosen rows are collected first and added to the grid only after all
        /// choices are made.
        /// </summary>
        private void SelectAndAddGiftGoodsToDoc(List<DiscountCacheRow> docDiscounts, Dictionary<string, List<MTComplectsPartsDataProvider.DataRow>> docGiftSets)
        {
            // Maps discount code to the chosen material id. Dictionary.Add throws if two discounts
            // with the same Code both get a successful choice.
            Dictionary<string, int> choosedGift = new Dictionary<string, int>();
            List<GiftSetRowsDataProvider.DataRow> choosedGiftRows = new();
            foreach (DiscountCacheRow discountCacheRow in docDiscounts)
            {
                List<MTComplectsPartsDataProvider.DataRow> giftSetRows;
                if (discountCacheRow.UseType == UsageMethodsSE.GiftSet.Value && discountCacheRow.SelectGift && docGiftSets.TryGetValue(discountCacheRow.Code, out giftSetRows))
                {
                    IDropDownView giftSetRowsDropDown = new GiftSetRows(giftSetRows);
                    var dropDownWindow = new ModalBrowser(giftSetRowsDropDown, false, true) { Owner = this };
                    dropDownWindow.Caption += $" ({discountCacheRow.Caption})";
                    dropDownWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    // The browser is shown again while SelectedRowIndex stays -1, so closing it
                    // without a choice reopens it. The loop ends once an index is set, even if the
                    // row or material lookup below then returns null and nothing is recorded for
                    // that discount.
                    while (dropDownWindow.SelectedRowIndex == -1)
                    {
                        if (dropDownWindow.Show(false))
                        {
                            //Get selected giftRow
                            var giftRow = (GiftSetRowsDataProvider.DataRow)giftSetRowsDropDown.GetRowByValue(giftSetRowsDropDown.ValueMember(dropDownWindow.SelectedRowIndex));
                            if (giftRow != null)
                            {
                                // Looks up the material by MTCode, not by id as AddGiftGoodsToDoc
                                // does. The resulting Id is what the discount calculator receives.
                                var materialRow = TradeSettings.TradeCacheService.Material.GetItem(giftRow.MTCode, false);
                                if (materialRow != null)
                                {
                                    choosedGift.Add(discountCacheRow.Code, materialRow.Id);
                                    choosedGiftRows.Add(giftRow);
                                }
                            }
                        }
                    }
                }
            }

            foreach (var choosedGiftRow in choosedGiftRows)
            {
                // Both calculator calls run once per chosen row, each time with the whole
                // choosedGift map, before that row's gift line is added.
                _discountsCalculator.GenerateNewGiftDiscountsForDocument(choosedGift);
                _discountsCalculator.CalculateNewGeneratedGiftDiscount(choosedGift);
                var materialRow = TradeSettings.TradeCacheService.Material.GetItem(choosedGiftRow.MTCode, false);
                if (materialRow != null)
                {
                    AddGiftItemToList(materialRow, choosedGiftRow.Summ, choosedGiftRow.Quantity);
                }
            }
        }

        /// <summary>
        /// The row is flagged as a gift before FillMTBillGridRow fills it from the material, using
        /// the material's own unit. _maxRowID holds the next id to hand out. The row takes the
        /// current value and the counter is raised afterwards, so three gifts added right after
        /// OnNewAfterSave get ids 0, 1 and 2.
        /// </summary>
        private void AddGiftItemToList(MaterialCacheRow goodsRow, decimal price, decimal qty)
        {
            var mtBillGridRow = new MTBillSpecificationRow();
            mtBillGridRow.IsGift = true;

            FillMTBillGridRow(mtBillGridRow, goodsRow, goodsRow.Unit, price, qty);

            mtBillGridRow.RowID = _maxRowID;
            _mtBillList.Add(mtBillGridRow);
            // FEFO distribution runs only for goods rows. It is keyed by the new RowID, so the id
            // must be set first. Afterwards IsPartySelected is set to false, whereas the template
            // path in OnNew sets it to true after its own distribution.
            if (_distributByFEFO && mtBillGridRow.ItemType == ItemTypesSE.Goods.Value)
            {
                DistributeQtyByExpiredDate(
                    mtBillGridRow.RowID,
                    mtBillGridRow.Storage,
                    mtBillGridRow.ItemCode,
                    mtBillGridRow.UnitCode,
                    mtBillGridRow.Quantity,
                    goodsRow.Unit);
                mtBillGridRow.IsPartySelected = false;
            }

            _maxRowID++;
            // Makes the new row the grid's current item before its prices are calculated.
            _mtBillTableView.Grid.CurrentItem = mtBillGridRow;

            // Non-retail documents and service rows compute the discount price first, then the
            // sums; the second argument is true only when that discount price came out as 0.
            // Retail goods rows skip the discount-price step and use the default argument.
            if (!_retail || mtBillGridRow.ItemType == GoodsTypesSE.Service.Value)
            {
                CalculateGridRowDiscountPrice(ref mtBillGridRow);
                CalculateGridRowSummaAndDiscountSumma(ref mtBillGridRow, mtBillGridRow.DiscountPrice == 0);
            }
            else
            {
                CalculateGridRowSummaAndDiscountSumma(ref mtBillGridRow);
            }

            // Refreshes the grid buttons and the document total after every single gift line, not
            // once per batch.
            _mtBillGrid.ConfigureButtons();
            CalculateDocumentSumma();
        }

        #endregion

        /// <summary>
        /// Checks bonus use only when the discount server connection is on and the current
        /// partner/contract pair is found in the cache. It throws ASException when the used sum is
        /// strictly greater than the card balance: with a balance of 500, 600 throws and 500
        /// passes.
        /// </summary>
        private void CheckUsedBonusSum(decimal usedBonusSum)
        {
            if (_connectTob2bquatavikDiscountServer)
            {
                var contractRow = TradeSettings.TradeCacheService.Partner.GetContract(_partner.Code, _contract, false);
                if (contractRow != null && usedBonusSum > DiscountServerService.GetCardBalance(contractRow.DiscountCard))
                {
                    throw new ASException(TradeResources.UsedBonusValidate);
                }
            }
        }

        protected override void OnNew()
        {
            base.OnNew();

            // The date is set again below. Only the second assignment takes effect:
            // HostingEnvironment.CurrentDate when the date may be changed, otherwise today's date
            // as a date-only value.
            _date.EditValue = HostingEnvironment.CurrentDate;
            _connectTob2bquatavikDiscountServer = Trade.Common.Parameters.ParametersExtensions.ConnectTob2bquatavikDiscountServer(ParametersService);
            _owner.Code = LoginService.UserName;

            _date.EditValue = _allowChangeDate ? HostingEnvironment.CurrentDate : DateTime.Today.ToDateOnly();
            
            // The default cash desk and the payment system layout are handled only when no cash
            // desk is set yet. The layout is hidden when the desk has no active POS terminal and
            // no non-cash payment id is entered.
            if (string.IsNullOrWhiteSpace(_cashDesk.Code))
            {
                _cashDesk.Code = Trade.Common.Parameters.ParametersExtensions.DefaultCash(ParametersService);

                //if POSTerminal not Used and Bank acquiring is empty, don't show payment system layout
                if (!POSTerminalHelpers.IsActivePOSTerminal(_cashDesk.Code) &&
                    string.IsNullOrWhiteSpace(_nonCashPaymentId.Text))
                {
                    _paymentSystemLayout.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _paymentSystemLayout.Visibility = Visibility.Visible;
                }
            }
            SetCashierShiftNumber();
            DiscountPriceListType = _defaultMTCheckDiscountPriceType;
            // If the default storage is not available to the user, a message is shown and the
            // storage is cleared, even if one was already filled in. Otherwise the default is used
            // only when the storage is empty.
            if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(Trade.Common.Parameters.ParametersExtensions.DefaultStorage(ParametersService), -1, false))
            {
                QuataVik.SME.Core.UI.MessageBox.Show(string.Format(TradeResources.StorageNotAvailForUser, LoginService.UserName,
                    Trade.Common.Parameters.ParametersExtensions.DefaultStorage(ParametersService)), QuataVik.SME.Core.UI.Settings.ProgramName,
                    MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
                _storage.Code = "";
            }
            else if (string.IsNullOrWhiteSpace(_storage.Code))
            {
                _storage.Code = Trade.Common.Parameters.ParametersExtensions.DefaultStorage(ParametersService);
            }

            // New documents reset the rounding difference and take the currency (fixed AMD for
            // retail), the sales consultant and POS terminal data. The data comes from the first
            // non-cash entry of the desk with Type 5. If there is no such entry, the PO terminal
            // fields keep their values. With no cash desk, the terminal fields are cleared but the
            // bank acquiring codes are not.
            if (_viewMode != WindowViewMode.Template)
            {
                _sumFromRound = 0;

                _currCode.Code = _retail ? "AMD" : Trade.Common.Parameters.ParametersExtensions.DefaultMTBillCurr(ParametersService);

                _salesConsultant.Code = Trade.Common.Parameters.ParametersExtensions.DefaultSalesConsultant(ParametersService);

                if (!string.IsNullOrWhiteSpace(_cashDesk.Code))
                {
                    var nonCashInfo =
                        TradeSettings.TradeCacheService.Cash.GetNonCashInfoListByCashCode(_cashDesk.Code)
                            .FirstOrDefault(x => x.Type == 5);
                    if (nonCashInfo != null)
                    {
                        PO.POSTerminalType = nonCashInfo.Device;
                        PO.POSTerminalID = nonCashInfo.POSTerminalID;
                        PO.POSTerminalAddress = nonCashInfo.POSTerminalAddress;
                        PO.BankAcquiring.PartnerCode = nonCashInfo.Partner;
                        PO.BankAcquiring.ContractCode = nonCashInfo.Contract;
                    }
                }
                else
                {
                    PO.POSTerminalType = POSTerminalTypesSE.None.Value;
                    PO.POSTerminalID = "";
                    PO.POSTerminalAddress = "";
                }
            }
            else
            {
                // Template mode keeps the copied rows, so bonuses are zeroed and the goods total
                // is rebuilt from the rows that are not deleted.
                decimal goodsSum;
                goodsSum = 0;

                // When the storage column is hidden, every row is forced onto the header storage.
                // Otherwise rows keep their own storage. Both branches zero the bonuses and sum
                // the same way.
                if (!_isShowStorageColInMTBill)
                {
                    _isShowStorageColInMTBill = false;

                    foreach (MTBillSpecificationRow row in _mtBillList)
                    {
                        row.Storage = _storage.Code;
                        row.AccumulatedBonus = 0;
                        row.UsedBonus = 0;
                        if (row.IsDeleted == false)
                        {
                            goodsSum += row.Summa;
                        }
                    }
                }
                else
                {
                    foreach (MTBillSpecificationRow row in _mtBillList)
                    {
                        row.AccumulatedBonus = 0;
                        row.UsedBonus = 0;
                        if (row.IsDeleted == false)
                        {
                            goodsSum += row.Summa;
                        }
                    }
                }

                _summaPayByBonus.EditValue = 0m;
                // Rounding applies only when a round degree is configured. _sumFromRound is the
                // rounded total minus the raw total, and the shown total is raw plus that
                // difference. If RoundPrice turns 1234.5 into 1240, _sumFromRound is 5.5 and the
                // total shows 1240.
                if (!string.IsNullOrWhiteSpace(Trade.Common.Parameters.ParametersExtensions.MTBillRoundDegree(ParametersService)))
                {
                    _summa.Value = goodsSum;
                    _sumFromRound = Common.Methods.RoundPrice(goodsSum, Trade.Common.Parameters.ParametersExtensions.MTBillRoundDegree(ParametersService),
                                                                Trade.Common.Parameters.ParametersExtensions.MTBillSummRoundUp(ParametersService)) - _summa.Value;
                    _summa.EditValue = _summa.Value + _sumFromRound;
                }

                if (!string.IsNullOrWhiteSpace(_cashDesk.Code))
                {
                    var nonCashInfo =
                        TradeSettings.TradeCacheService.Cash.GetNonCashInfoListByCashCode(_cashDesk.Code)
                            .FirstOrDefault(x => x.Type == 5);
                    if (nonCashInfo != null)
                    {
                        PO.POSTerminalType = nonCashInfo.Device;
                        PO.POSTerminalID = nonCashInfo.POSTerminalID;
                        PO.POSTerminalAddress = nonCashInfo.POSTerminalAddress;
                        PO.BankAcquiring.PartnerCode = nonCashInfo.Partner;
                        PO.BankAcquiring.ContractCode = nonCashInfo.Contract;
                    }
                }
                else
                {
                    PO.POSTerminalType = POSTerminalTypesSE.None.Value;
                    PO.POSTerminalID = "";
                    PO.POSTerminalAddress = "";

                }
                // Runs after the totals and POS data are set, so the change or amount due uses the
                // rounded total.
                UpdateChangeOrPaySum();

                // The selected parties list is cleared before goods rows are redistributed. Each
                // row is redistributed against the header storage with an empty unit argument,
                // then marked as party-selected.
                if (_distributByFEFO)
                {
                    PO.MTExpDocSelectedPartiesList.Clear();
                    for (int i = 0; i < _mtBillList.Count; i++)
                    {
                        if (_mtBillList[i].ItemType == GoodsTypesSE.Good.Value)
                        {
                            DistributeQtyByExpiredDate(
                                _mtBillList[i].RowID,
                                _storage.Code,
                                _mtBillList[i].ItemCode,
                                _mtBillList[i].UnitCode,
                                _mtBillList[i].Quantity,
                                "");
                            _mtBillList[i].IsPartySelected = true;
                        }
                    }
                }
            }

            // AMD, or no currency at all, uses a 1/1 rate. Any other currency fetches the rate for
            // the document date, which needs _date.EditValue to be non-null; it was set earlier in
            // this method.
            if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD")
            {
                _currCode.Code = "AMD";
                PO.ExchangeRate.Rate = 1;
                PO.ExchangeRate.Base = 1;
            }
            else
            {
                ExchangeRate exchangeRate =
                    TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                PO.ExchangeRate.Rate = exchangeRate.Rate;
                PO.ExchangeRate.Base = exchangeRate.Base;
            }

            if (_mtBillSimpleMode)
            {
                HideFieldsForMTBillSimpleMode();
            }

            // The argument is true only for template documents.
            InitPoleDisplay(_viewMode == WindowViewMode.Template);
        }

        /// <summary>
        /// Hides the header fields by collapsing each field's parent layout item, which must be a
        /// LayoutItemWithRequired for the cast to succeed. The credit, card and bonus editors
        /// themselves are collapsed only when their value is 0, so a non-zero payment stays
        /// visible. The two bonus columns are hidden and also removed from the column chooser.
        /// </summary>
        private void HideFieldsForMTBillSimpleMode()
        {
            ((LayoutItemWithRequired)_currCode.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_storage.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_partner.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_salesConsultant.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_discountPercent.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_comment.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_printPartnerTinOnCheck.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;

            if (_summaCredit.Value == 0)
            {
                _summaCredit.Visibility = Visibility.Collapsed;
            }

            if (_summaPlCard.Value == 0)
            {
                _summaPlCard.Visibility = Visibility.Collapsed;
            }

            if (_summaPayByBonus.Value == 0)
            {
                _summaPayByBonus.Visibility = Visibility.Collapsed;
            }

            _accumulatedBonusCol.Visible = false;
            _accumulatedBonusCol.ShowInColumnChooser = false;
            _usedBonusSummCol.Visible = false;
            _usedBonusSummCol.ShowInColumnChooser = false;
        }

        protected override void OnNewAfterSave()
        {
            // The bonus flag and the discount server setting are captured, and the ECR check
            // numbers cleared, before the base handler runs. Everything below resets after it.
            _storedBonus = _allowUseBonus;
            _connectTob2bquatavikDiscountServer = Trade.Common.Parameters.ParametersExtensions.ConnectTob2bquatavikDiscountServer(ParametersService);

            _ecrCheckNum.Text = "";
            _prePaymentECRCheckNum.Text = "";

            base.OnNewAfterSave();
            // The row list and _maxRowID are reset together, so row ids for the next document
            // start again at 0.
            _mtBillList.Clear();
            _maxRowID = 0;
            _sumFromRound = 0;

            _partner.Code = "";

            _paymentAccepted = false;

            _nonCashPaymentId.Text = "";
            _nonCashPaymentMethod = NonCashPaymentMethodsSE.None.Value;

            _salesConsultant.Code = Trade.Common.Parameters.ParametersExtensions.DefaultSalesConsultant(ParametersService);

            // Same POS terminal lookup as in OnNew: the first non-cash entry of Type 5 for the
            // cash desk, or cleared terminal fields when there is no desk.
            if (!string.IsNullOrWhiteSpace(_cashDesk.Code))
            {
                var nonCashInfo =
                    TradeSettings.TradeCacheService.Cash.GetNonCashInfoListByCashCode(_cashDesk.Code)
                        .FirstOrDefault(x => x.Type == 5);
                if (nonCashInfo != null)
                {
                    PO.POSTerminalType = nonCashInfo.Device;
                    PO.POSTerminalID = nonCashInfo.POSTerminalID;
                    PO.POSTerminalAddress = nonCashInfo.POSTerminalAddress;
                    PO.BankAcquiring.PartnerCode = nonCashInfo.Partner;
                    PO.BankAcquiring.ContractCode = nonCashInfo.Contract;
                }
            }
            else
            {
                PO.POSTerminalType = POSTerminalTypesSE.None.Value;
                PO.POSTerminalID = "";
                PO.POSTerminalAddress = "";
            }

            SetCashierShiftNumber();

            PO.PartnerContractGroup.ContractCode = _contract;
            _discountPercent.EditValue = 0m;
            _vatType = PO.VATType;
            _priceListType = Trade.Common.Parameters.ParametersExtensions.DefaultMTCheckPriceType(ParametersService);

            _summa.EditValue = 0m;
            _summaCash.EditValue = 0m;
            _summaChange.EditValue = 0m;

            _summaCredit.EditValue = 0m;
            _summaPlCard.EditValue = 0m;
            _summaPayByBonus.EditValue = 0m;
            _addedBonus.EditValue = 0m;
            _sumAddBonus = 0;
            _summaPrePayment.EditValue = 0m;

            _printPartnerTinOnCheck.IsChecked = false;
            _comment.Text = "";

            ((LayoutItemWithRequired)_summaCredit.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_summaPlCard.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_addedBonus.Parent).Visibility = Visibility.Collapsed;

            ((LayoutItemWithRequired)_summaChange.Parent).Label = TradeResources.ForPay;
            ((LayoutItemWithRequired)_summaChange.Parent).Foreground = (System.Windows.Media.SolidColorBrush)(new System.Windows.Media.BrushConverter().ConvertFrom("#dd0326"));
            _summaChange.Foreground = (System.Windows.Media.SolidColorBrush)(new System.Windows.Media.BrushConverter().ConvertFrom("#dd0326"));

            // Bonus columns show only when their display setting is on and bonuses were allowed at
            // the time of capture. If the accumulated setting is on but bonuses are off, the
            // column stays hidden and out of the chooser.
            _accumulatedBonusCol.Visible = _isShowAccumulatedBonusColInMTBill && _storedBonus;
            _accumulatedBonusCol.ShowInColumnChooser = _accumulatedBonusCol.Visible;
            _usedBonusSummCol.Visible = _isShowUsedBonusColInMTBill && _storedBonus;
            _usedBonusSummCol.ShowInColumnChooser = _usedBonusSummCol.Visible;
            _discountLogsList.Clear();

            DiscountPriceListType = _defaultMTCheckDiscountPriceType;

            if (_mtBillSimpleMode)
            {
                HideFieldsForMTBillSimpleMode();
            }

            _prepaymentPartnerCode = "";
            _prepaymentContractCode = "";

            _owner.Code = LoginService.UserName;
            if (_isShowInfoPanel)
            {
                // BeginInvoke queues the info panel clear on the dispatcher, so it runs after this
                // method returns.
                Dispatcher.BeginInvoke(new DelegateClearInfoPanel(CleanInfoPanel));
            }

            InitPoleDisplay(false);
            // Marks _inputValue as the control to focus the next time the window is activated.
            _setFocusOnActivation = _inputValue;
        }

        /// <summary>
        /// Editing only refreshes the discount server flag, applies simple mode and starts the pole
        /// display with true; the stored values and rows are left as loaded.
        /// </summary>
        protected override void OnEdit()
        {
            base.OnEdit();
            _connectTob2bquatavikDiscountServer = Trade.Common.Parameters.ParametersExtensions.ConnectTob2bquatavikDiscountServer(ParametersService);

            if (_mtBillSimpleMode)
            {
                HideFieldsForMTBillSimpleMode();
            }

            InitPoleDisplay(true);
        }
    }
}
