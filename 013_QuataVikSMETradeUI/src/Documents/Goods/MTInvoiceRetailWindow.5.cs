/*
 * Part of the retail invoice window that fills and edits the goods list `_invoicesRetailList`
 * shown in `_invoiceRetailGrid`. The list is filled from a base document, from barcode or card
 * scans, or from the Complect dialog. Discount percent changes are applied to all rows, and
 * availability for the focused row can be opened in a separate window. Every path that adds rows
 * assigns `RowID` values from the shared counter `_maxRowID` and then calls `CalcSummAndSummVAT`
 * to refresh the totals. Scans and clicks catch their own exceptions and pass them to
 * `Core.UI.Settings.ErrorHandler`, so validation failures are shown to the user instead of
 * propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using QuataVik.SME.Common.Services;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Xpf.Core;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Parameters;
using System.Windows.Threading;
using QuataVik.SME.Core.UI.Extensions;
using DocumentHelpers = QuataVik.SME.Trade.UI.Helpers.DocumentHelpers;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTInvoiceRetailWindow : MTInvoiceBaseWindow<MTInvoiceRetail>
    {
        /// <summary>
        /// Chooses what to copy from `BaseDocument` by its type. A stock taking fills the list with
        /// its shortfalls, and a move fills it with every moved line. Any other type copies only
        /// the buyer details of a customer partner and leaves the list untouched.
        /// </summary>
        private void CreateBasedOnDoc()
        {
            _comment.EditValue = BaseDocument.Comment;

            // Only rows with a negative variance become invoice rows, using the absolute quantity.
            // For example, a variance of -3 at price 12.50 gives quantity 3 and Summa 37.50. Rows
            // with zero or positive variance are skipped.
            if (BaseDocument.POType == DocumentTypeSE.MTStockTakingRetail.Value)
            {
                var tempDoc = (MTStockTakingRetail)BaseDocument;
                _storage.Code = tempDoc.Storage;

                // The list is rebuilt from scratch. Because `_maxRowID` is incremented before use,
                // row IDs in this branch start at 1.
                _invoicesRetailList.Clear();
                _maxRowID = 0;

                foreach (var tempRow in tempDoc.MTList)
                {
                    if (tempRow.VarianceQuantity < 0)
                    {
                        ++_maxRowID;
                        var row = new MTInvoiceRetailSpecificationRow(this)
                        {
                            Storage = _storage.Code,
                            ItemType = GoodsTypesSE.Good.Value,
                            ItemID = tempRow.MTID,
                            ItemCode = tempRow.MTCode,
                            ItemName = tempRow.MTName,
                            UnitCode = tempRow.UnitCode,
                            UnitBrief = tempRow.UnitBrief,
                            Quantity = Math.Abs(tempRow.VarianceQuantity),
                            Price = tempRow.Price,
                            Summa = (Math.Abs(tempRow.VarianceQuantity) * tempRow.Price).RoundAs(2), 
                            Discount = 0,
                            DiscountPrice = tempRow.Price,
                            IsPartySelected = false,
                            RowID = _maxRowID
                        };


                        // VAT comes from the material cache. If the item is not in the cache, the
                        // row keeps its default VAT value.
                        var unknownGood = TradeSettings.TradeCacheService.Material.GetItemById(row.ItemID);
                        if (unknownGood != null)
                        {
                            row.VAT = unknownGood.VAT;
                        }


                        _invoicesRetailList.Add(row);
                    }
                }
                // Totals are recalculated once, after the whole list is built, rather than per
                // row.
                CalcSummAndSummVAT();
            }
            else if(BaseDocument.POType == DocumentTypeSE.MTMove.Value ||
                BaseDocument.POType == DocumentTypeSE.MTMoveWithConfirmation.Value)
            {
                // Both move document types are read through `MTMoveWithConfirmationBase`. The
                // invoice storage becomes the move's incoming storage.
                var tempDoc = (MTMoveWithConfirmationBase)BaseDocument;
                var storageToMove = TradeSettings.TradeCacheService.Storage.GetItem(tempDoc.StorageIncome);

                // The incoming storage must exist in the cache and be marked retail, otherwise an
                // `ASException` is thrown. By then only the comment field has been changed.
                if(storageToMove == null || !storageToMove.Retail)
                {
                    throw new ASException(Common.Resources.CreateBasedMTInvoiceRetailError);
                }

                _storage.Code = tempDoc.StorageIncome;

                _invoicesRetailList.Clear();
                _maxRowID = 0;
                foreach (var tempRow in tempDoc.MTList)
                {
                    // Rows are marked `IsPartySelected`, which keeps later scans from merging into
                    // them. The price is cast to decimal from the move row's type.
                    var row = new MTInvoiceRetailSpecificationRow(this)
                    {
                        Storage = tempDoc.StorageIncome,
                        ItemType = GoodsTypesSE.Good.Value,
                        IsPartySelected = true,
                        ItemID = tempRow.MTID,
                        ItemCode = tempRow.MTCode,
                        ItemName = tempRow.MTName,
                        UnitCode = tempRow.UnitCode,
                        UnitBrief = tempRow.UnitBrief,
                        Quantity = tempRow.Quantity,
                        Price = (decimal)tempRow.Price,
                        RowID = _maxRowID
                    };

                    // VAT is taken from the cached material when it is found. The same material
                    // supplies the discount and the eco fee rate below.
                    var material = TradeSettings.TradeCacheService.Material.GetItemById(row.ItemID);
                    if (material != null)
                    {
                        row.VAT = material.VAT;
                    }

                    if (_useDiscount)
                    {
                        row.Discount = material.Discount;
                        // The discount is a percentage of the price, rounded to 2 places. For
                        // example, price 200 with discount 5 gives 200 - 10 = 190.00.
                        row.DiscountPrice = (row.Price - (row.Price * row.Discount / 100)).RoundAs(2);
                    }
                    else
                    {
                        row.Discount = 0;
                        row.DiscountPrice = row.Price;
                    }

                    // Summa is based on the discounted price. Continuing the example, 190.00 × 3 =
                    // 570.00.
                    row.Summa = (row.DiscountPrice * row.Quantity).RoundAs(2);

                    if (_useEnvFees)
                    {
                        row.EnvFeePercent = material.EcoFeeRate;
                        // The environmental fee is derived from the row Summa, the fee rate, the
                        // row VAT flag, the document VAT type and the global VAT and VAT-included
                        // parameters.
                        row.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(row.Summa,
                            row.EnvFeePercent, row.VAT.Value,
                                _vatType.Code, QuataVik.SME.Core.UI.Settings.ParametersService.VAT(), QuataVik.SME.Core.UI.Settings.ParametersService.VATIncluded());
                    }

                    // Here `RowID` is assigned before the increment, so IDs run 0, 1, 2… and
                    // `_maxRowID` ends equal to the row count.
                    ++_maxRowID;
                    _invoicesRetailList.Add(row);
                }
                CalcSummAndSummVAT();
            }
            else
            {
                // Buyer fields are filled only when the partner exists in the cache and is flagged
                // as a customer. Otherwise nothing beyond the comment is copied.
                var tempPartner = TradeSettings.TradeCacheService.Partner.GetItemById(BaseDocument.PartnerID);
                if(tempPartner != null && tempPartner.Customer)
                {
                    _partnerContractContainer.PartnerCode.Code = BaseDocument.PartnerContractGroup.PartnerCode;
                    _partnerContractContainer.Contract.Code = BaseDocument.PartnerContractGroup.ContractCode;
                    _buyerName.Text = tempPartner.Caption;
                    _buyerLegalAddress.Text = tempPartner.Address;
                    _buyerBusinessAddress.Text = tempPartner.BusinessAddress;
                    _buyerSettlAcc.Code = tempPartner.SettlAcc;
                    _buyerTaxCode.Text = tempPartner.TaxCode;
                    _buyerMngPost.Text = tempPartner.ManagerPost;
                    _buyerMngName.Text = tempPartner.ManagerFIO;
                    _buyerChiefAccPost.Text = tempPartner.ChiefaccPost;
                    _buyerChiefAccName.Text = tempPartner.ChiefaccFIO;
                    _buyerStateRegNum.Text = tempPartner.PartStateRegister;
                    _buyerIDDocType.Code = tempPartner.IDDocType;
                    _buyerPassport.Text = tempPartner.Passport;
                }
            }
        }

        /// <summary>
        /// Sets the supplier business address from the storage whose code is the new key. A null
        /// key or an unknown storage leaves the text as it was.
        /// </summary>
        private void SupplierBusinessAddress_EditKeyValueChanged(object sender, object KeyValue)
        {
            if (KeyValue != null)
            {
                var storage = TradeSettings.TradeCacheService.Storage.GetItem(Convert.ToString(KeyValue));
                if (storage != null)
                {
                    _supplierBusinessAddress.Text = storage.Address;
                }
            }
        }

        /// <summary>
        /// Reapplies a changed discount percent to every row. Confirmation is asked only when the
        /// value actually changed, rows exist, and either the old percent was non-zero or some row
        /// already carries a discount. In every other case with a non-null new value, the discount
        /// is applied without asking.
        /// </summary>
        private void DiscountPercent_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                if (Convert.ToDecimal(e.NewValue.ToString()) != Convert.ToDecimal(e.OldValue.ToString()) && _invoicesRetailList.Count > 0)
                {

                    if (Convert.ToDecimal(e.OldValue) != 0 || GetDiscountUse() != false)
                    {
                        // On Yes the new percent is applied to all rows, then totals and grid are
                        // refreshed. On No the editor is reverted to the old value.
                        if (Core.UI.MessageBox.Show(string.Format(CommonResources.ComfirmDiscountChange), Common.Resources.ProgramName,
                                    MessageBoxButton.YesNo, MessageBoxImage.Question,
                                    MessageBoxResult.Yes) == MessageBoxResult.Yes)
                        {
                            CalculateDiscount(ref _invoicesRetailList, Convert.ToDecimal(e.NewValue));
                            CalcSummAndSummVAT();
                            _invoiceRetailGrid.Grid.RefreshData();
                        }
                        else
                        {
                            // The handler is detached during the revert so that restoring the old
                            // value does not re-enter this method and prompt again. It is
                            // reattached right after.
                            _discountPercent.EditValueChanged -= _discountPercentEventHandler.Handler;
                            _discountPercent.EditValue = Convert.ToDecimal(e.OldValue);
                            _discountPercent.DoValidate();
                            _discountPercent.EditValueChanged += _discountPercentEventHandler.Handler;
                        }
                    }
                    else
                    {
                        CalculateDiscount(ref _invoicesRetailList, Convert.ToDecimal(e.NewValue));
                        CalcSummAndSummVAT();
                        _invoiceRetailGrid.Grid.RefreshData();
                    }
                }
                else
                {

                    // Reached when the value is unchanged or the list is empty. Applying the
                    // discount here is effectively a recalculation.
                    CalculateDiscount(ref _invoicesRetailList, Convert.ToDecimal(e.NewValue));
                    CalcSummAndSummVAT();
                    _invoiceRetailGrid.Grid.RefreshData();
                }
            }
        }

        /// <summary>
        /// Returns true when any row's price differs from its discount price. Absolute differences
        /// are summed so that differences in opposite directions cannot cancel. For example, rows
        /// (100, 90) and (50, 55) give 10 + 5 = 15, so the result is true.
        /// </summary>
        private bool GetDiscountUse()
        {
            var sumOfSubtractions = 0m;
            foreach(var tempRow in _invoicesRetailList)
            {
                sumOfSubtractions += Math.Abs(tempRow.Price - tempRow.DiscountPrice);
            }
            return Convert.ToBoolean(sumOfSubtractions != 0 ? true : false);
        }

        #region Сканер

        /// <summary>
        /// Scanner input is ignored while the barcode editor is read-only, for example when the
        /// document cannot be edited.
        /// </summary>
        public override void OnScanner(string ScannerData)
        {
            if (!_barCode.IsReadOnly)
            {
                _barCode.Text = ScannerData;
                ScannerAdd();
            }
        }

        /// <summary>
        /// A blank read is ignored. A valid card's number is used to look up the partner, contract
        /// and employee, which are then filled into the document.
        /// </summary>
        public override void OnMagneticCardReader(string MCRData)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(MCRData))
                {
                    return;
                }

                if (MCRInfo.GetInstance().IsValidCard(MCRData))
                {
                    PartnerCacheRow partner;
                    PartnerCacheRow.ContractRow contract;
                    EmployeeCacheRow employee;
                    DocumentHelpers.GetPartnerEmployeeDataByBarCode(MCRInfo.GetInstance().GetCardNumber(MCRData), out partner, out contract, out employee);
                    FillPartnerEmployeeData(partner, contract, employee);
                }
            }
            catch (Exception e)
            {
                Core.UI.Settings.ErrorHandler(e);
            }
        }

        /// <summary>
        /// Enter without modifiers triggers the same handling as a scanner read, but only when the
        /// editor is editable and non-blank.
        /// </summary>
        private void BarCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None)
                {
                    if (!_barCode.IsReadOnly && !String.IsNullOrWhiteSpace(_barCode.Text))
                    {
                        ScannerAdd();
                    }
                }
            }
            catch (Exception exception)
            {
                Core.UI.Settings.ErrorHandler(exception);
            }
        }

        #endregion

        /// <summary>
        /// Runs in a fixed order. In the new search mode it first checks whether the text is a
        /// partner/employee card code (by prefixes and an optional length) and then a magnetic
        /// card. Either match clears the field, fills partner data and returns. Anything else is
        /// treated as an item barcode.
        /// </summary>
        private void ScannerAdd()
        {
            _barCode.DoValidate();
            try
            {
                var scannerData = _barCode.Text.Trim();

                if (Core.UI.Settings.ParametersService.UsePartnerEmployeeSearchNewMode())
                {
                    // A card match clears and refocuses the barcode field before the lookup, so
                    // the card code never remains as barcode text.
                    if (DocumentHelpers.IsValidPartnerEmployeeCardCode(scannerData,
                            Core.UI.Settings.ParametersService.PartnerEmployeeCardCodePrefixes(),
                            Core.UI.Settings.ParametersService.UsePartnerCardLenght(),
                            Core.UI.Settings.ParametersService.PartnerCardLenght()))
                    {
                        _barCode.Text = string.Empty;
                        _barCode.Focus();

                        PartnerCacheRow partner;
                        PartnerCacheRow.ContractRow contract;
                        EmployeeCacheRow employee;
                        DocumentHelpers.GetPartnerEmployeeDataByBarCode(scannerData,
                            out partner, out contract, out employee);
                        FillPartnerEmployeeData(partner, contract, employee);

                        return;
                    }

                    if (MCRInfo.GetInstance().IsValidCard(scannerData))
                    {
                        _barCode.Text = "";
                        _barCode.Focus();

                        PartnerCacheRow partner;
                        PartnerCacheRow.ContractRow contract;
                        EmployeeCacheRow employee;
                        DocumentHelpers.GetPartnerEmployeeDataByBarCode(
                            MCRInfo.GetInstance().GetCardNumber(scannerData),
                            out partner, out contract, out employee);
                        FillPartnerEmployeeData(partner, contract, employee);
                        return;
                    }
                }

                decimal quantity;
                string unitCode, unitBrief;
                // The lookup may also return a quantity and unit encoded in the barcode. It takes
                // `scannerData` by ref, so the error message below shows the value after the call.
                var material =
                    DocumentHelpers.TryGetItemByBarCode(ref scannerData, out quantity, out unitCode, out unitBrief);

                // When no item matches, focus returns to the barcode field and the text stays for
                // correction. The thrown `ASException` is caught below and shown.
                if (material == null)
                {
                    ControlsHelper.SetFocus(_barCode);
                    throw new ASException(String.Format(Common.Resources.BarCodeNotExist, scannerData));
                }

                // A filled and valid storage is required before adding, because rows take this
                // storage and merging compares it.
                if (string.IsNullOrWhiteSpace(_storage.Code))
                {
                    ControlsHelper.SetFocus(_storage);
                    throw new ASException(string.Format(QuataVik.SME.Common.Resources.FieldIsEmpty, QuataVik.SME.Common.Resources.Storage));
                }

                if (!_storage.DoValidate())
                {
                    ControlsHelper.SetFocus(_storage);
                    throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.StorageNotExist, _storage.Code));
                }

                // Switches to the price list tab so the row that is added or merged is visible.
                if(_tabs.SelectedIndex != _priceListTabControlIndex)
                    _tabs.SelectedContainer = (DXTabItem)_tabs.Items[_priceListTabControlIndex];

                AddMTToList(material, unitCode, unitBrief, quantity);

                // The field is cleared only after a successful add, so any failure above leaves
                // the scanned text in place.
                _barCode.Text = "";
                CalcSummAndSummVAT();
                _vatSumma.DoValidate();
            }
            catch (Exception e)
            {
                Core.UI.Settings.ErrorHandler(e);
            }
        }

        /// <summary>
        /// Chooses how a scanned or picked item enters the list. `_rowAddMode` "3" always appends a
        /// new row. "2" merges only into the focused row. Any other value merges into any matching
        /// row. An empty unit falls back to the item's default unit and its brief.
        /// </summary>
        private void AddMTToList(MaterialCacheRow goodsRow, string unitCode = "", string unitBrief = "", decimal quantity = 1)
        {
            if (_rowAddMode == "3")
            {
                AddMTToListNewRow(goodsRow,
                        string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode,
                        string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief, quantity);
                return;
            }
            AddNewRowOrMergeInner(goodsRow, _rowAddMode == "2",
                string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode,
                string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief, quantity);

        }

        /// <summary>
        /// Appends a row filled from the cached item and gives it the current `_maxRowID`, so the
        /// counter here holds the next free ID. It then focuses the new row's Quantity cell.
        /// </summary>
        private void AddMTToListNewRow(MaterialCacheRow goodsRow, string unitCode, string unitBrief, decimal quantity = 1)
        {
            var row = new MTInvoiceRetailSpecificationRow(this);
            FillMTInvRGridRow(row, goodsRow, unitCode, unitBrief, quantity);
            row.RowID = _maxRowID;
            _invoicesRetailList.Add(row);
            _maxRowID = _maxRowID + 1;

            var rowHandle = _invoiceRetailGrid.Grid.GetRowHandleByListIndex(_invoicesRetailList.Count - 1);
            _invoiceRetailTableView.Grid.RefreshRow(rowHandle);
            SelectCellInGrid(_invoiceRetailTableView, _invoiceRetailGrid, rowHandle, "Quantity");

            _invoiceRetailGrid.ConfigureButtons();
        }


        /// <summary>
        /// Searches for a row that can absorb the item: same item ID and unit, and either a
        /// service, or a good with the same storage and no party selected. In focused mode only the
        /// focused row is a candidate. If the grid has no current item, nothing is added. With no
        /// match, a new row is appended.
        /// </summary>
        private void AddNewRowOrMergeInner(MaterialCacheRow goodsRow, bool forFocusedRow, string unitCode, string unitBrief, decimal quantity = 1)
        {
            MTInvoiceRetailSpecificationRow focusedRow = null;
            if (forFocusedRow && _invoicesRetailList.Count != 0)
            {
                // When the list is empty, `focusedRow` stays null and the loop does not run, so a
                // new row is appended.
                focusedRow = (MTInvoiceRetailSpecificationRow)_invoiceRetailTableView.Grid.CurrentItem;
                if (focusedRow == null)
                    return;
            }

            for (var i = 0; i <= _invoicesRetailList.Count - 1; i++)
            {
                if (!forFocusedRow || focusedRow.RowID == _invoicesRetailList[i].RowID)
                {
                    if (goodsRow.Id == _invoicesRetailList[i].ItemID && unitCode == _invoicesRetailList[i].UnitCode &&
                        ((_invoicesRetailList[i].ItemType == GoodsTypesSE.Service.Value) ||
                         (_invoicesRetailList[i].ItemType == GoodsTypesSE.Good.Value
                          && _storage.Code == _invoicesRetailList[i].Storage
                          && !_invoicesRetailList[i].IsPartySelected.Value)))
                    {
                        // The matching row is refilled from the item with the scanned quantity and
                        // its Quantity cell is focused. The method returns at the first match.
                        FillMTInvRGridRow(_invoicesRetailList[i], goodsRow, unitCode, unitBrief, quantity);
                        var rowHandle = _invoiceRetailGrid.Grid.GetRowHandleByListIndex(i);
                        _invoiceRetailGrid.Grid.RefreshRow(rowHandle);
                        SelectCellInGrid(_invoiceRetailTableView, _invoiceRetailGrid, rowHandle, "Quantity");
                        return;
                    }
                }
            }

            AddMTToListNewRow(goodsRow, unitCode, unitBrief, quantity);
        }

        /// <summary>
        /// Opens the availability and turnover window for the focused row's item and unit. With no
        /// focused row, it opens with item ID -1 and empty codes. The storage and buyer code are
        /// passed in both cases.
        /// </summary>
        private void ViewAvailAndTurn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var row =
                    (MTInvoiceRetailSpecificationRow)_invoiceRetailTableView.Grid.CurrentItem;
                if (row != null)
                {
                    var userPermissionView = new MTAvailAndTurnWindow(mode: DialogWindowMode.NewMode, owner: this,
                       storage: _storage.Code, supplierCode: string.Empty,
                       mtid: row.ItemID, mtCode: row.ItemCode, qntUnit: row.UnitCode,
                       buyerCode: _partnerContractContainer.PartnerCode.Code);

                    userPermissionView.Invoke();
                }
                else
                {
                    var userPermissionView = new MTAvailAndTurnWindow(mode: DialogWindowMode.NewMode, owner: this,
                        storage: _storage.Code, supplierCode: string.Empty,
                        mtid: -1, mtCode: string.Empty,
                        qntUnit: string.Empty,
                        buyerCode: _partnerContractContainer.PartnerCode.Code);

                    userPermissionView.Invoke();
                }
            }
            catch (Exception ex)
            {
                Core.UI.Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Adds rows through the Complect dialog. It does nothing while the date is read-only and
        /// requires a filled, valid storage. The dialog receives the list, the grid, the next row
        /// ID and the discount settings, and reports how many rows it appended.
        /// </summary>
        private void Complect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_date.IsReadOnly) return;

                if (string.IsNullOrWhiteSpace(_storage.Code))
                {
                    ControlsHelper.SetFocus(_storage);
                    throw new ASException(string.Format(QuataVik.SME.Common.Resources.FieldIsEmpty, QuataVik.SME.Common.Resources.Storage));
                }

                if (!_storage.DoValidate())
                {
                    ControlsHelper.SetFocus(_storage);
                    throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.StorageNotExist, _storage.Code));
                }

                // Among the discount settings, the dialog receives the sum of all row discounts
                // and the document discount percent.
                var complectAdd = new FillComplectRowsWindow<MTInvoiceRetailSpecificationRow>
                        (this, base.PO, _date.EditValue.Value, _storage.Code,
                        _useDiscount, _calcDiscountAuto,
                        _invoicesRetailList.Sum(x => x.Discount),
                        _discountPercent.Value, _maxRowID, _invoicesRetailList, _invoiceRetailGrid);

                complectAdd.ShowDialog();

                var addedRows = complectAdd.AddedRows;
                if (addedRows != 0)
                {
                    if (!String.IsNullOrWhiteSpace(_dealTypeKey))
                    {
                        // Rows are looked up by IDs from the old `_maxRowID` upward. For example,
                        // with `_maxRowID` 5 and 3 added rows, IDs 5, 6 and 7 are checked, and the
                        // counter then becomes 8.
                        for (int i = _maxRowID; i < _maxRowID + addedRows; ++i)
                        {
                            var tempRow = (_invoiceRetailGrid.ItemsSource as IEnumerable<MTInvoiceRetailSpecificationRow>)?
                                .FirstOrDefault(x => x.RowID == i);
                            if (tempRow is not null)
                            {
                                // The deal type is set when the VAT type code is "3" or "4" or the
                                // row has no VAT. Otherwise it is cleared.
                                if (_vatType.Code.InList(new[] { "3", "4" }) || !tempRow.VAT.Value)
                                {
                                    tempRow.DealType = _dealTypeKey;
                                }
                                else
                                {
                                    tempRow.DealType = string.Empty;
                                }
                            }
                        }
                    }
                    _maxRowID = _maxRowID + addedRows;

                    _invoiceRetailGrid.Grid.RefreshData();
                    CalcSummAndSummVAT();
                }
            }
            catch (Exception ex)
            {
                Core.UI.Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// After confirmation, applies the discount computed by scale to the percent editor. A
        /// result of -1 leaves the percent unchanged. Nothing happens when the list is empty.
        /// </summary>
        private void Discount_Click(object sender, RoutedEventArgs e)
        {

            if (_invoicesRetailList.Count != 0)
            {
                if (Core.UI.MessageBox.Show(string.Format(CommonResources.ComfirmDiscountChange), Common.Resources.ProgramName,
                        MessageBoxButton.YesNo, MessageBoxImage.Question,
                        MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                // The handler is detached so that setting the percent here does not run
                // `DiscountPercent_EditValueChanged` and its second prompt. Totals and grid are
                // refreshed explicitly afterwards.
                _discountPercent.EditValueChanged -= _discountPercentEventHandler.Handler;
                    var maxDiscount = CalculateDiscountByScale();
                    if(maxDiscount != -1.0m)
                    {
                _discountPercent.Value = maxDiscount;
                    }
                _discountPercent.EditValueChanged += _discountPercentEventHandler.Handler;
                CalcSummAndSummVAT();
                _invoiceRetailGrid.Grid.RefreshData();
                }
            }
        }

    }
}
