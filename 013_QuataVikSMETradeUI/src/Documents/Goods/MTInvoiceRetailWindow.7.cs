/*
 * Builds and maintains the specification rows of a retail goods invoice window. The nested row
 * type adds environmental fee fields, captions for party selection and deal type, and a storage
 * check for goods rows. Rows come from three places: the filtered search dialog, code or barcode
 * entry (button or F8), and the actual quantities check. The filtered search path works out
 * discounted price, sum, environmental fee and deal type for each new row, gives it the next
 * _maxRowID and appends it to _invoicesRetailList. The quantity check and code entry paths then
 * recalculate document totals, and CalculateDiscount recomputes discounted price, sum, discount
 * amount and optionally the fee for existing rows.
 */
using System;
using Ardalis.SmartEnum;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using System.Windows;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Common;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Core.UI.Documents;
using DevExpress.Xpf.Layout.Core;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Core.UI.Controls;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Core;
using DevExpress.XtraEditors.DXErrorProvider;
using QuataVik.SME.Trade.UI.CustomUIElements;
using System.Windows.Threading;
using Image = System.Drawing.Image;
using System.Drawing;
using QuataVik.SME.Core.UI.Helpers;
using GoodsFilter = QuataVik.SME.Trade.UI.DropDown.GoodsFilter;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTInvoiceRetailWindow : MTInvoiceBaseWindow<MTInvoiceRetail>
    {
        public partial class MTInvoiceRetailSpecificationRow : MTInvoiceBaseWindow < MTInvoiceRetail >.MTInvoiceBaseSpecificationRow
        {
            /// <summary>
            /// Fee amount for the row, produced by PriceHelper.GetEnvironmentalFeeAmount from the
            /// row's Summa, EnvFeePercent and VAT settings; ObservableProperty generates the
            /// notifying EnvFeeSumma property.
            /// </summary>
            [ObservableProperty]
            private decimal envFeeSumma;

            /// <summary>
            /// Fee rate for the row; filtered search fills it from the material cache's EcoFeeRate,
            /// or zero when the item is not in the cache.
            /// </summary>
            [ObservableProperty]
            private decimal envFeePercent;

            /// <summary>
            /// Text for the party column: empty when IsPartySelected is null, which the quantity
            /// check sets for non-goods rows; PartySelected when true; AutoSelection when false.
            /// </summary>
            public string PartyMethodName
            {
                get
                {
                    if (!this.IsPartySelected.HasValue)
                    {
                        return string.Empty;
                    }
                    if (this.IsPartySelected.Value)
                    {
                        return QuataVik.SME.Common.Resources.PartySelected;
                    }
                    return QuataVik.SME.Common.Resources.AutoSelection;
                }
            }

            /// <summary>
            /// Turns the DealType code into a caption, choosing the enum by the window's current
            /// VATType value. For example, VATType "3" with DealType "2" gives AccDealTypesSE value
            /// 2's caption, while VATType "1" looks up InvoiceDealTypesSE. DealType must parse as
            /// Int16, and SmartEnum FromValue throws for a value it does not define.
            /// </summary>
            public string DealTypeCaption
            {
                get
                {
                    // A blank DealType or a row with no window gives an empty caption, so the
                    // VATType lookup below always has a window.
                    if (string.IsNullOrWhiteSpace(DealType) || (base.DocWindow == null))
                    {
                        return string.Empty;
                    }
                    if (System.Convert.ToString(base.DocWindow.GetControlValue("VATType")).InList(new string[] { "3", "4" }))
                    {
                        return SmartEnum<AccDealTypesSE, short>.FromValue(System.Convert.ToInt16(DealType)).Caption;
                    }
                    return SmartEnum<InvoiceDealTypesSE, short>.FromValue(System.Convert.ToInt16(DealType)).Caption;
                }
            }

            /// <summary>
            /// Rows built this way have no DocWindow, so their DealTypeCaption is always empty.
            /// </summary>
            public MTInvoiceRetailSpecificationRow() : base() { }

            /// <summary>
            /// Binds the row to the window so DealTypeCaption can read the window's control values.
            /// </summary>
            public MTInvoiceRetailSpecificationRow(MTInvoiceRetailWindow docWindow) : base(docWindow) { }
           
            /// <summary>
            /// Runs once for the type: takes the base invoice property validators, adds a Storage
            /// validator and registers the set for MTInvoiceRetailSpecificationRow.
            /// </summary>
            static MTInvoiceRetailSpecificationRow()
            {
                var propertyValidators = MTInvoiceBaseSpecificationRow.GetInvoiceBasePropertyValidators();

                propertyValidators.Add("Storage", (DocumentGridRow row, ErrorInfo info) => { ValidateStorage((MTInvoiceRetailSpecificationRow)row, info); });
                DocumentGridRow.RegisterPropertyValidators(typeof(MTInvoiceRetailSpecificationRow), true, propertyValidators);
            }

            // Валидация на пустоту склада для MTInvoiceRetailWindow
            static void ValidateStorage(MTInvoiceBaseSpecificationRow row, ErrorInfo info)
            {
                // Only goods rows need a storage; rows of other item types pass without a storage
                // check.
                if (row.ItemType == GoodsTypesSE.Good.Value)
                {
                    TradePropertyValidator.ValidateStorage(row.Storage, info, QuataVik.SME.Common.Resources.Storage, true);
                }
            }
        }

        /// <summary>
        /// Adds rows picked in the filtered search dialog, re-pricing each one from the current
        /// header data.
        /// </summary>
        private void FilteredSearch_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Header fields are checked first because currency, VAT type and date are passed
                // to the results list; any exception lands in the catch and no dialog opens.
                ValidateDocFields();
                FilteredSearchWindow fsw = new FilteredSearchWindow(new FilteredSearch {FilterDataView = new GoodsGroups(true), SearchDataView = new GoodsFilter(true, ItemTypesSE.Goods.Value), ResultsList = new MTInvoiceBaseFilteredSearchList<MTInvoiceRetailSpecificationRow>(_currCode.Code, _vatType.Code, _date.EditValue.Value) }, this, false);
                if (fsw.ShowDialog().Value)
                {
                    // Each basket row is copied into a new row bound to this window, and its price
                    // is then replaced below.
                    foreach (MTInvoiceRetailSpecificationRow wl in fsw.BasketResult)
                    {
                        var mtInvGridRow = new MTInvoiceRetailSpecificationRow(this)
                        {
                            ItemType = wl.ItemType,
                            ItemID = wl.ItemID,
                            ItemCode = wl.ItemCode,
                            ItemName = wl.ItemName,
                            BarCode = wl.BarCode,
                            UnitCode = wl.UnitCode,
                            UnitBrief = wl.UnitBrief,
                            Discount = wl.Discount,
                            VAT = wl.VAT,
                            IsPartySelected = wl.IsPartySelected,
                            Price = wl.Price,
                            Quantity = wl.Quantity,
                            Summa = wl.Summa
                        };
                        // Goods take the header storage and a retail price from
                        // MTRetailQtyAndPriceDataProvider for that storage and date, using the
                        // unit's coefficient. If there is no quantity unit or no data row, the
                        // basket price is kept. Other item types are priced from the price list
                        // for the VAT type, date and currency.
                        if (mtInvGridRow.ItemType == GoodsTypesSE.Good.Value)
                        {
                            mtInvGridRow.Storage = _storage.Code;
                            var qntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(mtInvGridRow.ItemCode, mtInvGridRow.UnitCode);
                            if (qntUnit != null)
                            {
                                var dataParams = new MTRetailQtyAndPriceDataProvider.Param { MTCode = mtInvGridRow.ItemCode, UnitCoef = qntUnit.Coef, Storage = _storage.Code, Date = _date.EditValue };
                                List<MTRetailQtyAndPriceDataProvider.DataRow> datarows = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(dataParams);
                                if (datarows.Count > 0)
                                {
                                    mtInvGridRow.Price = datarows[0].Price;
                                }
                            }
                        }
                        else
                        { mtInvGridRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType.Code, mtInvGridRow.ItemID, mtInvGridRow.UnitCode, _date.EditValue.Value, _currCode.Code); }

                        // With discounts off every row gets zero; otherwise only a row with no
                        // discount of its own takes the header percent.
                        if (!_useDiscount) { mtInvGridRow.Discount = 0; }
                        else
                        {
                            if (mtInvGridRow.Discount == 0 && _discountPercent.Value != 0)
                            { mtInvGridRow.Discount = _discountPercent.Value; }
                        }
                        // Example: Price 100 and Discount 10 give DiscountPrice 90.00; with
                        // Quantity 3, Summa is 270.00.
                        mtInvGridRow.DiscountPrice = (mtInvGridRow.Price - mtInvGridRow.Price * mtInvGridRow.Discount / 100).RoundAs(2);
                        mtInvGridRow.Summa = (mtInvGridRow.DiscountPrice * mtInvGridRow.Quantity).RoundAs(2);

                        // The fee is set only when environmental fees are enabled and the row is a
                        // goods row; other rows keep a zero fee.
                        if (_useEnvFees && mtInvGridRow.ItemType == GoodsTypesSE.Good.Value)
                        {
                            mtInvGridRow.EnvFeePercent = TradeSettings.TradeCacheService.Material.GetItem(mtInvGridRow.ItemCode)?.EcoFeeRate ?? decimal.Zero;
                            mtInvGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvGridRow.Summa, mtInvGridRow.EnvFeePercent, (bool)mtInvGridRow.VAT, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
                        }

                        // When the header deal type key is set, rows under VAT types "3" or "4",
                        // or rows without VAT, receive it, and the rest are cleared. When the key
                        // is blank, DealType is left as copied.
                        if (!string.IsNullOrWhiteSpace(_dealTypeKey))
                        {
                            if (_vatType.Code == "3" || _vatType.Code == "4" || !Convert.ToBoolean(mtInvGridRow.VAT))
                            { mtInvGridRow.DealType = _dealTypeKey; }
                            else
                            { mtInvGridRow.DealType = string.Empty; }
                        }
                        // Each added row takes the current _maxRowID, which then grows by one, so
                        // rows get distinct ids; selected parties refer to rows through this id.
                        mtInvGridRow.RowID = _maxRowID;
                        _invoicesRetailList.Add(mtInvGridRow);
                        _maxRowID += 1;
                    }
                    _invoiceRetailGrid.Grid.RefreshData();
                    // Once the list holds rows, the header storage can no longer be edited.
                    if (_invoicesRetailList.Count > 0) { _storage.IsReadOnly = true;  }
                }
            }
            catch (Exception exp)
            {
                Settings.ErrorHandler(exp);
            }
        }

        /// <summary>
        /// Applies the differences found by the actual quantities dialog to the specification.
        /// </summary>
        private void ActualQuantitiesCheck_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The check needs a stored, unchanged document, so a new or edited document is
                // saved first, and a failed save stops here.
                if (!PO.StoredInDb || IsChanged) { if (!SaveDocument(true)) { return; } }

                ActualQuantitiesCheckWindow aqcw = new ActualQuantitiesCheckWindow(this, _invoicesRetailList, _date.EditValue.Value, _docNum.EditValue.ToString());
                if (aqcw.ShowDialog().Value)
                {
                    foreach (CustomUIElements.ActualQuantitiesCheck.ActualQuantitiesCheckRow acd in aqcw.QCResult)
                    {
                        // Rows with zero variance change nothing. Rows the user added in the
                        // dialog go through AddNewRowOrMergeInner with the variance as quantity;
                        // the others are matched to specification rows by item id and unit.
                        if (acd.VarianceQuantity != 0)
                        {
                            if (!acd.UserAdd)
                            {
                                for (int i = 0; i <= _invoicesRetailList.Count - 1; i++)
                                {
                                    if (acd.MTID == _invoicesRetailList[i].ItemID && acd.UnitCode == _invoicesRetailList[i].UnitCode)
                                    {
                                        var row = _invoicesRetailList[i];
                                        // Example of a shortfall: quantity 5 and variance -7 give
                                        // -2. The row drops to 0, the variance becomes -2 and the
                                        // loop goes on, so the next matching row absorbs the rest.
                                        // Example of the other branch: quantity 5 and variance +2
                                        // give 7. The row takes ActualQuantity, the variance is
                                        // zeroed and the loop stops.
                                        var rowQuantity = row.Quantity + acd.VarianceQuantity;
                                        TradeSettings.TradeCacheService.Material.GetItem(acd.MTCode);
                                        // The grid row at list index i supplies the RowID used to
                                        // find this row's selected parties.
                                        var mtInvRGridRow = (MTInvoiceRetailSpecificationRow)_invoiceRetailGrid.Grid.GetRowByListIndex(i);
                                        if (rowQuantity < 0)
                                        {
                                            row.Quantity = 0;
                                            // A quantity change discards the row's party
                                            // selections; goods rows fall back to automatic
                                            // selection (false), and other rows get null.
                                            PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvRGridRow.RowID);
                                            mtInvRGridRow.IsPartySelected = mtInvRGridRow.ItemType == GoodsTypesSE.Good.Value ? false : null;
                                            mtInvRGridRow.Summa = (row.Quantity * mtInvRGridRow.DiscountPrice).RoundAs(2);
                                            if (_useEnvFees && mtInvRGridRow.ItemType == InvoiceRowTypeSE.Goods.Value)
                                            {
                                                mtInvRGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvRGridRow.Summa, mtInvRGridRow.EnvFeePercent, mtInvRGridRow.VAT.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
                                            }
                                            acd.VarianceQuantity = rowQuantity;
                                        }
                                        else
                                        {
                                            row.Quantity = acd.ActualQuantity;
                                            PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvRGridRow.RowID);
                                            mtInvRGridRow.IsPartySelected = mtInvRGridRow.ItemType == GoodsTypesSE.Good.Value ? false : null;
                                            mtInvRGridRow.Summa = (row.Quantity * mtInvRGridRow.DiscountPrice).RoundAs(2);
                                            if (_useEnvFees && mtInvRGridRow.ItemType == InvoiceRowTypeSE.Goods.Value)
                                            {
                                                mtInvRGridRow.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvRGridRow.Summa, mtInvRGridRow.EnvFeePercent, mtInvRGridRow.VAT.Value, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
                                            }
                                            acd.VarianceQuantity = 0;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                var mtRow = TradeSettings.TradeCacheService.Material.GetItem(acd.MTCode);
                                AddNewRowOrMergeInner(mtRow, false, acd.UnitCode, acd.UnitBrief, acd.VarianceQuantity);
                            }
                        }
                    }
                    // IsChanged is set only when the dialog is confirmed; the grid refresh and
                    // totals recalculation run in both cases.
                    IsChanged = true;
                }
                _invoiceRetailGrid.Grid.RefreshData();
                // Однако итоговые суммы по документу необходимо пересчитать
                CalcSummAndSummVAT();
            }
            catch (Exception exp) { Settings.ErrorHandler(exp); }
        }

        /// <summary>
        /// F8 runs the same code entry as the button.
        /// </summary>
        protected override void OnF8()
        {
            On_CodeEnterClick();
        }

        /// <summary>
        /// Adds a material by code or barcode from _barCode, or by picking it in a goods browser
        /// when the box is empty.
        /// </summary>
        private void On_CodeEnterClick()
        {
            // Does nothing when the entry button is missing or disabled.
            if (_codeEnter == null || !_codeEnter.IsEnabled) { return; }
            _barCode.DoValidate();
            try
            {
                string barCode = _barCode.Text.Trim();
                // An empty box needs a valid header date before the browser opens. A chosen row
                // supplies the code through ValueMember; cancelling clears the box and returns
                // focus to it.
                if (string.IsNullOrWhiteSpace(barCode))
                {
                    if (!_date.DoValidate() || !_date.EditValue.HasValue)
                    {
                        ControlsHelper.SetFocus(_date, true);
                        throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
                    }
                    var goodsFilter = new GoodsFilter(true, GoodsTypesSE.Good.Value);
                    ModalBrowser goodsBrowser = new ModalBrowser(goodsFilter)
                    {
                        Owner = this,
                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                    };
                    if (goodsBrowser.Show())
                    {
                        barCode = goodsFilter.ValueMember(goodsBrowser.SelectedRowIndex);
                    }
                    else
                    {
                        _barCode.Text = "";
                        ControlsHelper.SetFocus(_barCode, true); return;
                    }
                }

                // Codes longer than 20 characters are rejected before the cache lookup.
                if (barCode.Length > 20)
                {
                    throw new ASException(
                        string.Format(Common.Resources.ErrMTCodeLen
                          , 20, barCode));
                }
                //Получим МТ
                var mtRow = TradeSettings.TradeCacheService.Material.GetItem(barCode);
                // For an unknown code, focus goes back to the box and the error reaches the user
                // through ErrorHandler.
                if (mtRow == null)
                {
                    ControlsHelper.SetFocus(_barCode, true);
                    throw new ASException(string.Format(Common.Resources.MTEgineInavidMaterial, barCode));
                }
                AddMTToList(mtRow);
                // After adding, the price list tab is shown. Then the box is cleared, totals are
                // recalculated, the VAT sum is revalidated and focus returns for the next scan.
                if (_tabs.SelectedIndex != _priceListTabControlIndex)
                {
                    _tabs.SelectedContainer = (DXTabItem)_tabs.Items[_priceListTabControlIndex];
                }
                _barCode.Text = "";
                CalcSummAndSummVAT();
                _vatSumma.DoValidate();
                ControlsHelper.SetFocus(_barCode, true);
            }
            catch (Exception exp) { Settings.ErrorHandler(exp); }
        }

        private void BE_CodeEnter_Click(object sender, RoutedEventArgs e)
        {
            On_CodeEnterClick();
        }

        /// <summary>
        /// With a partner, its code, the contract and the contract's currency fill the header;
        /// without one, the employee card fills the sales consultant, so the employee must then be
        /// non-null.
        /// </summary>
        private void FillPartnerEmployeeData(PartnerCacheRow partner, PartnerCacheRow.ContractRow contractRow, EmployeeCacheRow employee)
        {
            if (partner != null)
            {
                _partnerContractContainer.PartnerCode.Code = partner.PartCode;
                _partnerContractContainer.Contract.Code = contractRow.Contract;
                _currCode.Code = contractRow.CurrCode;
            }
            else
            {
                _salesConsultant.Code = employee.EmployeeCard;
            }
        }

        /// <summary>
        /// Five more report buttons are switched on or off together with the base set.
        /// </summary>
        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);
            _barButtonJumpTo.IsEnabled = isEnabled;
            _barButtonMTSalesAnalysis.IsEnabled = isEnabled;
            _barButtonGoodsOperationsJournal.IsEnabled = isEnabled;
            _barButtonPartnerOperationJournal.IsEnabled = isEnabled;
            _barButtonGoodsRetailOperationsJournal.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Read once when the class is initialised, so later parameter changes do not reach this
        /// field.
        /// </summary>
        private static bool _calcDiscountAuto = Settings.ParametersService.CalcDiscountAuto();
        /// <summary>
        /// With gDiscount every row first takes the given discount; without it each row keeps its
        /// own discount and only its amounts are recomputed.
        /// </summary>
        public void CalculateDiscount(ref ObservableCollection<MTInvoiceRetailSpecificationRow> MTList, decimal discount, bool gDiscount = true, bool calcInvFee = false, string vatType = "")
        {
            if (gDiscount)
            {
                foreach (MTInvoiceRetailSpecificationRow prow in MTList)
                {
                    prow.Discount = discount;
                    CalculateDiscount(prow, calcInvFee, vatType);
                }
            }
            else
            {
                foreach (MTInvoiceRetailSpecificationRow prow in MTList)
                {
                    CalculateDiscount(prow, calcInvFee, vatType);
                }
            }
        }
        /// <summary>
        /// Example: Price 100, Discount 15 and Quantity 2 give DiscountPrice 85.00, Summa 170.00
        /// and DiscountSumma 200 - 170 = 30.00. The fee is recomputed only when calcInvFee is true,
        /// using the vatType argument, and then the row's VAT must be non-null.
        /// </summary>
        private void CalculateDiscount(MTInvoiceRetailSpecificationRow row, bool calcInvFee, string vatType)
        {
            row.DiscountPrice = (row.Price * (1 - row.Discount / 100)).RoundAs(2);
            row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);
            row.DiscountSumma = (row.Quantity * row.Price - row.Summa).RoundAs(2);
            if (calcInvFee)
            {
                row.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(row.Summa, row.EnvFeePercent, row.VAT.Value, vatType, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
            }
        }
    }
}
