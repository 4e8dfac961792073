/*
 * Adds goods rows to the bill's specification grid from several inputs: a cached material, a
 * scanned value matched against party Property1, or a material, unit and quantity read from a
 * file. Every path builds or finds an MTBillSpecificationRow in _mtBillList and gives new rows a
 * RowID taken from _maxRowID, which is then incremented. After a row is added or merged, the
 * interactive paths recompute the row's discount price and sums, refresh the grid buttons and the
 * document total, clear _inputValue and _realText, and refocus the input. The Property1 path
 * records the chosen party in PO.MTExpDocSelectedPartiesList before adding the row, so the party
 * links to the row's RowID. AddNewBuyer creates a partner whose default contract carries a scanned
 * card number and then loads that partner into the bill.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Directory;
using QuataVik.SME.Trade.UI.Directories;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Services;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
    {
        /// <summary>
        /// Always appends a new row and never merges. It passes an empty value with isBarCode
        /// false, so the unit is the material's default Unit and the bar code is looked up for that
        /// unit. It returns silently if the id is not in the material cache or AddNewRowInner
        /// returns -1.
        /// </summary>
        private void AddItemToListByProperty1(int goodID)
        {
            MTBillSpecificationRow mTBillGridRow = null;
            MaterialCacheRow row = TradeSettings.TradeCacheService.Material.GetItemById(goodID);
            if (row == null)
            {
                return;
            }
            if (AddNewRowInner(row, "", ref mTBillGridRow, false) == -1)
            {
                return;
            }
            _mtBillTableView.Grid.CurrentItem = mTBillGridRow;

            // Example: with _priceListType set and _retail true, the else branch runs, so the
            // price chosen by the retail lookup is kept and only the sums are computed, with false
            // as the second argument.
            if (string.IsNullOrWhiteSpace(_priceListType) || !_retail)
            {
                CalculateGridRowDiscountPrice(ref mTBillGridRow);
                CalculateGridRowSummaAndDiscountSumma(ref mTBillGridRow, mTBillGridRow.DiscountPrice == 0);
            }
            else
            {
                CalculateGridRowSummaAndDiscountSumma(ref mTBillGridRow, false);
            }

            _mtBillGrid.ConfigureButtons();
            CalculateDocumentSumma();

            // Clears the typed text and the _realText shadow copy so the next scan starts empty.
            _inputValue.Text = "";
            _realText = "";
            _inputValue.SetFocus(true);
            // Runs only after the row is the grid's current item and its sums are final, so
            // marking status and RowInfoChange listeners see the finished row.
            ChangeMarkingStatus(mTBillGridRow);
            RowInfoChange?.Invoke(mTBillGridRow);
        }

        /// <summary>
        /// Returns the added or merged row, or null when the inner call returns -1. _rowAddMode "3"
        /// always appends a new row. "2" merges only into the focused row. Any other value merges
        /// into any matching row.
        /// </summary>
        private MTBillSpecificationRow AddItemToList(MaterialCacheRow materialCacheRow, string value, bool barCode = true, decimal retailPrice = 0, string qntUnit = "")
        {
            MTBillSpecificationRow mTBillGridRow = null;
            // Counted before the add so that a change in count later tells an appended row apart
            // from a merge into an existing row.
            var mCount = _mtBillList.Count;
            int rowHandle;
            if (_rowAddMode == "3")
                rowHandle = AddNewRowInner(materialCacheRow, value, ref mTBillGridRow, barCode, retailPrice, qntUnit);
            else
                rowHandle = AddNewRowOrMergeInner(materialCacheRow, value, ref mTBillGridRow, barCode, retailPrice, (_rowAddMode == "2"), qntUnit);

            if (rowHandle == -1)
            {
                return null;
            }
            _mtBillTableView.Grid.CurrentItem = mTBillGridRow;
            var isRowAdded = !(mCount == _mtBillList.Count);
            // && binds tighter than ||, so this reads: no price list, or (a new row and (not
            // retail or a service)). Example: retail mode with a price list and a goods row merged
            // into an existing line takes the else branch, and its discount price is not
            // recomputed.
            if (string.IsNullOrWhiteSpace(_priceListType) || isRowAdded && (!_retail || (mTBillGridRow.ItemType == GoodsTypesSE.Service.Value)))
            {
                CalculateGridRowDiscountPrice(ref mTBillGridRow);
                CalculateGridRowSummaAndDiscountSumma(ref mTBillGridRow, mTBillGridRow.DiscountPrice == 0);
            }
            else
            {
                CalculateGridRowSummaAndDiscountSumma(ref mTBillGridRow, false);
            }

            _mtBillGrid.ConfigureButtons();
            CalculateDocumentSumma();

            _inputValue.Text = "";
            _realText = "";
            _inputValue.SetFocus(true);
            ChangeMarkingStatus(mTBillGridRow);
            RowInfoChange?.Invoke(mTBillGridRow);
            return mTBillGridRow;
        }

        /// <summary>
        /// Throws ASException when the parameters forbid adding a buyer for an unregistered card or
        /// the bill does not allow changing the buyer. Returns false when the user declines the
        /// prompt, cancels the partner dialog, or no default contract is found afterwards.
        /// </summary>
        private bool AddNewBuyer(string cardNumber)
        {
            bool res = false;
            if (!Settings.ParametersService.AllowToAddNewBuyerWithNotRegisteredBuyerCard() ||
                !_isAllowChangeBuyerInBill)
            {
                throw new ASException(string.Format(TradeResources.ValidCardNotExist, cardNumber));
            }

            if (MessageBox.Show(string.Format(TradeResources.AcceptToAddNewBuyerWithCardCode, cardNumber),
                Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
            {
                return false;
            }

            // Quick mode wraps a partner created through the directory service. Otherwise the full
            // partner window is created by the service.
            DirectoryDocumentWindow<Partner> buyer;
            if (UseBuyerAddOrEditQuickMode)
            {
                buyer = new PartnerDocumentQuickModeWindow((Partner)Settings.DirectoryService.Create(DirectoryTypeSE.Partner));
            }
            else
            {
                buyer = (PartnerDocumentWindow)Settings.DirectoryService.CreatePOWindow(DirectoryTypeSE.Partner);
            }
            // Prefills a single default contract that carries the card number, so that after
            // saving, the partner's default contract resolves to this card. The currency code is
            // fixed to "AMD".
            Partner.PartnerContractRow cont = new Partner.PartnerContractRow();
            cont.Contract = "000".NextDocNum(3);
            cont.DiscountCard = cardNumber;
            cont.IsDefault = true;
            cont.Caption = TradeResources.DefaultContract;
            cont.CurrCode = "AMD";
            buyer.PO.PartnerContracts.Add(cont);
            buyer.Owner = Owner;
            buyer.Top = Top;
            buyer.Left = Left;
            // ShowDialog returns a nullable bool. Only true, meaning the partner was saved,
            // continues.
            if (buyer.ShowDialog().Value)
            {
                // Reads the new partner's default contract back from the cache by its code. If
                // none is found, res stays false.
                var res1 = TradeSettings.TradeCacheService.Partner.GetDefaultContract(buyer.PO.Code, out var partnerCacheRow);
                if (res1 != null)
                {
                    // The card is registered with the discount server only for a bonus card with a
                    // non-blank number and only when the connection flag is set.
                    if (res1.IsBonusCard && !string.IsNullOrWhiteSpace(res1.DiscountCard) && _connectTob2bquatavikDiscountServer)
                    {
                        DiscountServerService.CreateCardInfo(partnerCacheRow, res1);
                        TradeSettings.CreateTradeClient().CommonServices.EditDiscountServerData(partnerCacheRow.Id, res1.Contract, true);
                    }
                    // Resolves partner, contract and employee again by the card number, then fills
                    // the bill's buyer fields from that result.
                    DocumentHelpers.GetPartnerEmployeeDataByBarCode(cardNumber, out var partnerCacheRow1,
                        out var partnerContractCacheRow, out var employeeCacheRow, "AMD");
                    FillPartnerEmployeeData(partnerCacheRow1, partnerContractCacheRow, employeeCacheRow);
                    res = true;
                }
            }
            return res;
        }

        /// <summary>
        /// Blank input is ignored. Otherwise it queries the parties available in the current
        /// storage on the document date whose Property1 equals the scanned text. No match refocuses
        /// the input and throws. One match is added directly. Several matches open a modal chooser.
        /// </summary>
        private void BarCodeEnterClickOnProperty1(string barCode)
        {
            string res = "";
            if (!string.IsNullOrWhiteSpace(barCode))
            {
                List<GoodsPartiesAvailibilityListByProperty1DataProvider.DataRow> rows = new GoodsPartiesAvailibilityListByProperty1DataProvider(TradeSettings.CreateTradeClient())
                    .GetRows(new GoodsPartiesAvailibilityListByProperty1DataProvider.Param()
                    {
                        PartiesStorage = _storage.Code,
                        PartiesDate = _date.EditValue.Value,
                        PartiesProperty1Value = barCode
                    }, false, null);
                if (rows.Count == 0)
                {
                    // Focus is restored before throwing, so the user can rescan once the error is
                    // shown.
                    ControlsHelper.SetFocus(_inputValue, true);
                    throw new ASException(string.Format(TradeResources.NoAvailablePartiesWithBarcodeInProperty1, barCode));
                }

                if (rows.Count == 1)
                {
                    GoodsPartiesAvailibilityListByProperty1DataProvider.DataRow dataRow = rows.FirstOrDefault();
                    AddGoodByProperty1ToMTExpDocSelectedPartiesListAndItemList(dataRow);
                }
                else
                {
                    GoodsPartiesAvailabilityListByProperty1 g = new GoodsPartiesAvailabilityListByProperty1(_storage.Code, barCode, _date.EditValue.Value);
                    ModalBrowser gm = new ModalBrowser(g)
                    {
                        Owner = this,
                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                    };
                    // Show returns true when the user confirms. ValueMember gives the chosen key
                    // and GetRowByValue gives the matching row. A blank key ends without adding
                    // anything.
                    if (gm.Show())
                    {
                        res = g.ValueMember(gm.SelectedRowIndex);
                        var row = g.GetRowByValue(res);
                        if (string.IsNullOrWhiteSpace(res))
                        {
                            return;
                        }

                        AddGoodByProperty1ToMTExpDocSelectedPartiesListAndItemList(row);
                    }
                    else
                    {
                        // On cancel, the input is cleared and refocused so the scan can be
                        // repeated.
                        _inputValue.Text = "";
                        _realText = "";
                        ControlsHelper.SetFocus(_inputValue, true);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a PartyRow for one unit of the chosen party and ties it to GridRow = _maxRowID
        /// without incrementing. AddItemToListByProperty1, called last, assigns that same _maxRowID
        /// as the new row's RowID, so the party must be added first and nothing may bump _maxRowID
        /// in between.
        /// </summary>
        private void AddGoodByProperty1ToMTExpDocSelectedPartiesListAndItemList(
            GoodsPartiesAvailibilityListByProperty1DataProvider.DataRow row)
        {
            // Asks the server whether this storage allows expense beyond the available quantity.
            bool isNegativExpAllow = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(_storage.Code);
            var partyRow = new PartyRow(){ GoodID = row.GoodID, GridRow = _maxRowID, 
                Base = row.PartyBase, Row = row.PartyRow,
                Qty = row.Quantity, ExpQty = 1, Comment = row.Comment, Cost = row.Cost
            };
            // ExpQty is always 1. If the party quantity is also 1, the whole party Summa is taken.
            // Otherwise the cost times 1 is used, rounded to 2 places. Example: Cost 120.456 and
            // Qty 10 give 120.46. Only when negative expense is allowed and Qty is below 1 is the
            // cost capped at Qty. Example: Qty 0.5 gives 120.456 × 0.5 = 60.228, which rounds to
            // 60.23.
            if (partyRow.ExpQty == partyRow.Qty)
            {
                partyRow.ExpSumma = partyRow.Summa;
            }
            else 
            {
                if (!isNegativExpAllow)
                {
                    partyRow.ExpSumma = (partyRow.Cost * partyRow.ExpQty).RoundAs(2);
                }
                else if (partyRow.ExpQty < partyRow.Qty)
                {
                    partyRow.ExpSumma = (partyRow.Cost * partyRow.ExpQty).RoundAs(2);
                }
                else
                {
                    partyRow.ExpSumma = (partyRow.Cost * partyRow.Qty).RoundAs(2);
                }
            }



            // Value on the nullable date requires the provider row to carry an income date.
            partyRow.IncomeDate = row.IncomeDate.Value;

            PO.MTExpDocSelectedPartiesList.Add(partyRow);

            AddItemToListByProperty1(row.GoodID);
        }

        /// <summary>
        /// Returns the grid row handle of the appended row, or -1 when there is no material or the
        /// user cancels the retail price choice. Both -1 cases clear and refocus the input first.
        /// </summary>
        private int AddNewRowInner(MaterialCacheRow materialCacheRow, string value, ref MTBillSpecificationRow mtBillGridRow, bool isBarCode = true, decimal retailPrice = 0, string qntUnit="")
        {
            if (materialCacheRow == null)
            {
                _inputValue.Text = "";
                _realText = "";
                _inputValue.SetFocus(true);
                return -1;
            }

            decimal price = default;
            string unit = "";

            string barCode = null;
            // In bar code mode, GetItemByBarCode fills unit through its out parameter, and the
            // scanned value is kept as BarCode only when the lookup finds an item. Otherwise the
            // unit is qntUnit, or the material's default Unit when qntUnit is blank, and the bar
            // code registered for that unit is looked up.
            if (isBarCode)
            {
                if (TradeSettings.TradeCacheService.Material.GetItemByBarCode(value, out unit) != null)
                {
                    barCode = value;
                }
            }
            else
            {
                unit = string.IsNullOrWhiteSpace(qntUnit) ? materialCacheRow.Unit : qntUnit;
                barCode = TradeSettings.TradeCacheService.Material.GetBarCode(materialCacheRow.Id, unit)?.BarCode;
            }

            // Non-retail bills and services are priced from the price list. Retail goods are
            // priced from the retail quantity and price data for the unit's coefficient.
            if (!_retail || (materialCacheRow.Type == GoodsTypesSE.Service.Value))
            {
                // With _applyLastPrice and a non-barcode entry, PriceHelper computes the price.
                // Otherwise the server price is used, falling back to PriceHelper when it is 0 and
                // the material's alternate unit differs from its default unit.
                if (_applyLastPrice && !isBarCode)
                {
                    price = PriceHelper.GetPriceCalcForUnitByPriceList(_priceListType, _vatType, materialCacheRow.MTCode, unit, _date.EditValue.Value, _currCode.Code);
                }
                else
                {
                    price = TradeSettings.CreateTradeClient().CommonServices
                        .GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, materialCacheRow.Id, unit, _date.EditValue.Value, _currCode.Code);
                    if (price == 0 && materialCacheRow.Unit != materialCacheRow.AltUnit)
                    {
                        price = PriceHelper.GetPriceCalcForUnitByPriceList(_priceListType, _vatType, materialCacheRow.MTCode, unit, _date.EditValue.Value, _currCode.Code);
                    }
                }

                // Rounds to the digit count configured for the price list type.
                price = Methods.RoundPrice(price, _priceListTypeRoundDgr);
            }
            else
            {
                // When no quantity unit exists for this material and unit, price stays 0.
                var qUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(materialCacheRow.Id, unit);
                if (qUnit != null)
                {
                    // A non-zero retailPrice from the caller skips the lookup. Otherwise one
                    // candidate price is used directly and several open a chooser. With none,
                    // price stays 0.
                    if (retailPrice == 0)
                    {
                        MTRetailQtyAndPrice gm = new MTRetailQtyAndPrice(materialCacheRow.MTCode, qUnit.Coef, _storage.Code, _date.EditValue.Value);
                        gm.LoadData(LoadSource.None);
                        if (gm.Data.Count == 1)
                        {
                            // The price is parsed from the comment text of the browser row with
                            // decimal.Parse, so the text must be a number in the current culture's
                            // format.
                            price = decimal.Parse(gm.CommentMember(0));
                        }
                        else if (gm.Data.Count > 1)
                        {
                            ModalBrowser res = new ModalBrowser(gm) { Owner = this, WindowStartupLocation = WindowStartupLocation.CenterOwner };
                            if (res.Show())
                            {
                                price = decimal.Parse(gm.CommentMember(res.SelectedRowIndex));
                            }
                            else
                            {
                                _inputValue.Text = "";
                                _realText = "";
                                _inputValue.SetFocus(true);
                                return -1;
                            }
                        }
                    }
                    else
                    {
                        price = retailPrice;
                    }
                }
            }

            // Each new row takes the current _maxRowID and then increments it, so RowIDs stay
            // unique within the bill even after rows are removed from view.
            mtBillGridRow = new MTBillSpecificationRow();
            FillMTBillGridRow(mtBillGridRow, materialCacheRow, unit, price, -1);
            if (barCode != null)
            {
                mtBillGridRow.BarCode = barCode;
            }
            mtBillGridRow.RowID = _maxRowID;
            _mtBillList.Add(mtBillGridRow);
            _maxRowID++;

            // The row was just appended, so its list index is Count - 1.
            return _mtBillGrid.Grid.GetRowHandleByListIndex(_mtBillList.Count - 1);
        }

        /// <summary>
        /// Searches _mtBillList for a row to merge into and adds _mQty_Weight to its quantity. When
        /// forFocusedRow is set and the list has rows, only the grid's current item is eligible,
        /// and -1 is returned if there is none. If nothing suitable is found, it falls back to
        /// AddNewRowInner.
        /// </summary>
        private int AddNewRowOrMergeInner(MaterialCacheRow materialCacheRow, string value, ref MTBillSpecificationRow mtBillGridRow, bool barCode = true, decimal retailPrice = 0, bool forFocusedRow = false, string qntUnit="")
        {
            decimal price = default;
            int rowHandle = -1;
            MTBillSpecificationRow currentRow = null;
            if (forFocusedRow && (CalcMTBillListRowCount(true) != 0))
            {
                currentRow = ((MTBillSpecificationRow)_mtBillTableView.Grid.CurrentItem);
                if (currentRow == null)
                {
                    return -1;
                }
            }

            for (int i = 0; i <= _mtBillList.Count - 1; i++)
            {
                var row = _mtBillList[i];
                if (!forFocusedRow || currentRow.RowID == row.RowID)
                {
                    // Deleted and gift rows are never merged into.
                    if (!row.IsDeleted && !row.IsGift)
                    {
                        // In bar code mode, the trimmed stored bar code must equal the trimmed
                        // value. Otherwise the item code must equal the value and, when qntUnit is
                        // given, the unit must match as well.
                        if ((barCode && (row.BarCode.Trim() == value.Trim())) ||
                            (!barCode && (row.ItemCode == value && (string.IsNullOrWhiteSpace(qntUnit)|| row.UnitCode == qntUnit))))
                        {
                            // Non-retail bills and services merge on item alone, whatever the
                            // price.
                            if (!_retail || (materialCacheRow.Type == GoodsTypesSE.Service.Value))
                            {
                                row.Quantity += _mQty_Weight;
                                mtBillGridRow = _mtBillList[i];
                                rowHandle = _mtBillGrid.Grid.GetRowHandleByListIndex(i);
                                break;
                            }

                            // Retail goods use the material's default Unit here, not qntUnit. If
                            // no quantity unit exists, the loop stops with no row found and the
                            // final fallback appends a new row.
                            var qUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(materialCacheRow.Id, materialCacheRow.Unit);
                            if (qUnit == null)
                            {
                                break;
                            }
                            
                            if (retailPrice == 0)
                            {
                                MTRetailQtyAndPrice gm = new MTRetailQtyAndPrice(materialCacheRow.MTCode, qUnit.Coef, _storage.Code, _date.EditValue.Value);
                                gm.LoadData(LoadSource.None);
                                if (gm.Data.Count == 1)
                                {
                                    price = decimal.Parse(gm.CommentMember(0));
                                }
                                else if (gm.Data.Count > 1)
                                {
                                    ModalBrowser res = new ModalBrowser(gm) { Owner = this, WindowStartupLocation = WindowStartupLocation.CenterOwner };
                                    if (res.Show())
                                    {
                                        price = decimal.Parse(gm.CommentMember(res.SelectedRowIndex));
                                    }
                                    else
                                    {
                                        _inputValue.Text = "";
                                        _realText = "";
                                        _inputValue.SetFocus(true);
                                        return -1;
                                    }
                                }
                            }
                            else
                            {
                                price = retailPrice;
                            }

                            // Merges only when the retail price equals the matched row's price.
                            // Otherwise it looks for any row of the same item, default unit and
                            // this price. Example: rows priced at 500 and 450 both exist and the
                            // chosen price is 450, so the second row grows.
                            if (price == row.Price)
                            {
                                row.Quantity += _mQty_Weight;
                                mtBillGridRow = _mtBillList[i];
                                rowHandle = _mtBillGrid.Grid.GetRowHandleByListIndex(i);
                                break;
                            }

                            for (int j = 0, loopTo1 = _mtBillList.Count - 1; j <= loopTo1; j++)
                            {
                                var row1 = _mtBillList[j];
                                if (row1.ItemID == materialCacheRow.Id && row1.UnitCode == materialCacheRow.Unit && row1.Price == price)
                                {
                                    row1.Quantity += _mQty_Weight;
                                    mtBillGridRow = _mtBillList[j];
                                    rowHandle = _mtBillGrid.Grid.GetRowHandleByListIndex(j);
                                    break;
                                }
                            }

                            if (mtBillGridRow != null)
                            {
                                break;
                            }

                            // No row has this price, so a new row with the default unit and its
                            // bar code is appended here.
                            mtBillGridRow = new MTBillSpecificationRow();
                            FillMTBillGridRow(mtBillGridRow, materialCacheRow, materialCacheRow.Unit, price, -1);

                            var barCodeRow = TradeSettings.TradeCacheService.Material.GetBarCode(materialCacheRow.Id, materialCacheRow.Unit);
                            if (barCodeRow != null)
                            {
                                mtBillGridRow.BarCode = barCodeRow.BarCode;
                            }
                            mtBillGridRow.RowID = _maxRowID;
                            _mtBillList.Add(mtBillGridRow);
                            _maxRowID++;

                            rowHandle = _mtBillGrid.Grid.GetRowHandleByListIndex(_mtBillList.Count - 1);
                            break;
                        }
                    }
                }
            }

            // Covers an empty list, no match, and a matched row that is deleted or a gift.
            // Example: with an empty list the loop never runs and AddNewRowInner appends the row.
            if (mtBillGridRow == null || mtBillGridRow.IsDeleted || mtBillGridRow.IsGift)
            {
                rowHandle = AddNewRowInner(materialCacheRow, value, ref mtBillGridRow, barCode, retailPrice, qntUnit);
            }
            return rowHandle;
        }

        /// <summary>
        /// Adds a row for a material and unit with a given quantity. For non-retail bills, the
        /// price comes from the server price list and is rounded. For retail bills, the first row
        /// of the retail quantity and price data is used when a quantity unit exists. Otherwise
        /// price stays 0.
        /// </summary>
        private void AddNewMTFromFile(MaterialCacheRow materialCacheRow, string unitCode, decimal quantity)
        {
            var mCount = _mtBillList.Count;
            decimal price = default;
            if (!_retail)
            {
                price = TradeSettings.CreateTradeClient().CommonServices
                    .GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, materialCacheRow.Id, unitCode, _date.EditValue.Value, _currCode.Code);
                price = Methods.RoundPrice(price, _priceListTypeRoundDgr);
            }
            else
            {
                if (TradeSettings.TradeCacheService.Material.GetQntUnit(materialCacheRow.Id, unitCode) != null)
                {
                    var mTRetailQtyAndPriceParam = new MTRetailQtyAndPriceDataProvider.Param()
                    {
                        MTCode = materialCacheRow.MTCode,
                        Storage = _storage.Code,
                        Date = _date.EditValue,
                        UnitCoef = materialCacheRow.Coeff
                    };

                    var rows =
                        new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(mTRetailQtyAndPriceParam);
                    if (rows.Count > 0)
                    {
                        price = rows[0].Price;
                    }
                }
            }

            MTBillSpecificationRow mTBillGridRow = AddMTToListNewRow(materialCacheRow, unitCode, quantity, price);
            // With FEFO distribution on, a goods row's quantity is spread across parties by expiry
            // date, and the row is marked as having its parties selected.
            if (_distributByFEFO && mTBillGridRow.ItemType == ItemTypesSE.Goods.Value)
            {
                DistributeQtyByExpiredDate(mTBillGridRow.RowID, mTBillGridRow.Storage, mTBillGridRow.ItemCode,
                    mTBillGridRow.UnitCode, quantity, materialCacheRow.Unit);
                mTBillGridRow.IsPartySelected = true;
            }

            // AddMTToListNewRow always appends, so the last list index is the new row.
            var rowHandle = _mtBillGrid.Grid.GetRowHandleByListIndex(_mtBillList.Count - 1);
            // For the same reason, isRowAdded is always true here, and the test reduces to no
            // price list or a non-retail bill.
            var isRowAdded = !(mCount == _mtBillList.Count);
            if (string.IsNullOrWhiteSpace(_priceListType) || (isRowAdded && !_retail))
            {
                CalculateGridRowDiscountPrice(ref mTBillGridRow);
                CalculateGridRowSummaAndDiscountSumma(ref mTBillGridRow, mTBillGridRow.DiscountPrice == 0);
            }
            else
            {
                CalculateGridRowSummaAndDiscountSumma(ref mTBillGridRow, false);
            }

            // Moves focus to the new row's Quantity cell.
            POWindow<MTBill>.SelectCellInGrid(_mtBillTableView, _mtBillGrid, rowHandle, "Quantity");

            _mtBillGrid.ConfigureButtons();
        }

        /// <summary>
        /// Always appends a new row with the given quantity and price. It sets the bar code
        /// registered for the unit when one exists and gives the row the next RowID from _maxRowID.
        /// </summary>
        private MTBillSpecificationRow AddMTToListNewRow(MaterialCacheRow materialCacheRow, string unitCode, decimal quantity, decimal price)
        {
            var mTBillGridRow = new MTBillSpecificationRow();
            FillMTBillGridRow(mTBillGridRow, materialCacheRow, unitCode, price, quantity);

            var barCodeRow = TradeSettings.TradeCacheService.Material.GetBarCode(materialCacheRow.Id, unitCode);
            if (barCodeRow != null)
            {
                mTBillGridRow.BarCode = barCodeRow.BarCode;
            }
            mTBillGridRow.RowID = _maxRowID;
            _mtBillList.Add(mTBillGridRow);
            _maxRowID++;

            return mTBillGridRow;
        }
    }
}
