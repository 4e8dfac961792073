/*
 * Adds goods to the POS sale list from the favorites browser or from a product-picker dialog, then
 * turns a chosen material into a sale row. Both handlers reject new rows on a return that is based
 * on another document and reset the pending quantity to 1. They then pass a material code through
 * AddItemToList. AddItemToList uses the scanner-mode parameter to choose between always appending
 * a row and merging into a matching row, then recalculates discounts and sums, refreshes the grid
 * and status bar, and clears the search box. The row builders share _materialsRowsList, _maxRowID
 * and _qty_Weight. For retail goods that are not services, cancelling the price choice returns -1
 * and nothing is added.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.SmartEnums;
using DevExpress.Xpf.Grid;
using System;
using System.Windows;
using System.Windows.Controls;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using GoodsAvailabilityFilterDataRow = QuataVik.SME.Trade.Client.Data.DropDowns.GoodsAvailabilityFilterForInvoices.DataRow;
using MTFavorites = QuataVik.SME.Trade.UI.DropDown.MTFavorites;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

/// <summary>
/// Интерфейс окна модерн-продажи (Торговля/Общепит)
/// </summary>
public partial class SamplePOSSaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
{
    #region Handlers

    /// <summary>
    /// Opens the favorites browser. Offline, the favorites list comes from the trade cache; online,
    /// the server is asked first whether the user has favorites. AddFromFavorites is passed as the
    /// callback that adds each chosen item, so this handler itself adds no row.
    /// </summary>
    private void OnFavoriteMaterialsButtonClick()
    {
        // A return that is built from a base document cannot get new rows; the exception aborts
        // the handler before any window opens.
        if (!_docIsSale && _baseDocISN != Guid.Empty)
        {
            throw new ASException(Trade.Common.Resources.NotAllowAddRowForReturn);
        }

        // Resets the pending quantity so that a weight or count entered earlier is not applied to
        // the next added row.
        _qty_Weight = 1;

        if (Settings.IsOffline)
        {
            // An empty cached favorites list shows the instruction message and stops, so an empty
            // browser is never opened.
            if (TradeSettings.TradeCacheService.MTFavorite.GetList(null).Count == 0)
            {
                MessageBox.Show(Trade.Common.Resources.MTFavoriteInstruction, SME.Common.Resources.RibbonPageFavorites,
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // The data source and the browser get the same price list, VAT type, currency and the
            // date parsed from the status-bar time, so prices shown match those used when the row
            // is added.
            var lMaterialsList = new MTFavoritesBrowser(
                new CachedMTFavorites(Settings.LoginService.UserId, false, false,
                    _priceListType,
                    Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(),
                    _vatType,
                    _currCode),
                AddFromFavorites,
                _priceListType, Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(), false, true,
                TouchMode != POSScreenModesSE.Keyboard.Value, true)
            { Owner = this, WindowStartupLocation = WindowStartupLocation.CenterOwner };

            lMaterialsList.Show(false);
        }
        else
        {
            // Online mode checks for favorites through a trade client call instead of reading the
            // local cache.
            var t = TradeSettings.CreateTradeClient();
            if (!t.CommonServices.FavoriteMTsExists(Settings.LoginService.UserId))
            {
                MessageBox.Show(Trade.Common.Resources.MTFavoriteInstruction, SME.Common.Resources.RibbonPageFavorites,
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            var lMaterialsList = new MTFavoritesBrowser(
                new MTFavorites(Settings.LoginService.UserId, false, false,
                    _priceListType,
                    Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(),
                    _vatType,
                    _currCode),
                AddFromFavorites,
                _priceListType, Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(), false, true,
                TouchMode != POSScreenModesSE.Keyboard.Value, true)
            { Owner = this, WindowStartupLocation = WindowStartupLocation.CenterOwner };

            lMaterialsList.Show(false);
        }

        // Called once the browser has been shown, whether or not anything was picked.
        RowChanged();
    }

    /// <summary>
    /// Callback for the favorites browser. It resolves the code in the material cache and adds it
    /// by item code rather than barcode, with retail price 0 and the unit the browser chose. An
    /// unknown code focuses the grid and throws.
    /// </summary>
    private void AddFromFavorites(string materialCode, string materialUnitCode)
    {
        var materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(materialCode, false);
        if (materialCacheRow == null)
        {
            MaterialsGridControl.Focus();
            throw new ASException(string.Format(Trade.Common.Resources.MaterialNotExist, materialCode));
        }

        // Each favorite adds one unit, even if several are picked in a row.
        _qty_Weight = 1;
        var saleRow = AddItemToList(materialCacheRow, materialCode, false, 0, materialUnitCode);
        // Weighed goods with the quantity button visible always open the quantity editor, so the
        // operator can enter the weight.
        var alwaysEditCount = materialCacheRow.IsWeight && _modernPOSSaleableGoodInfoUserControl.ButtonQTY.Visibility == Visibility.Visible;
        if (_useMarking || alwaysEditCount)
        {
            // IsGoodMarkable decides from the item code, the marking setting, whether the row
            // already has marks and the document date; its out value is stored on the row for
            // later marking checks.
            var isMarkable = MarkingHelpers.IsGoodMarkable(saleRow.ItemCode, _useMarking, saleRow.MarkingList.Count != 0,
                Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(), out var IsRowMarkable);
            saleRow.IsRowMarkable = IsRowMarkable;
            // && binds tighter than ||, so the editor opens either when immediate marking is on
            // and the good is markable, or for any weighed good as defined above.
            if (_immediatlyOpenMarkingWindow && isMarkable || alwaysEditCount)
            {
                EditRow(saleRow, SaleWindowHelper.CurrentFocusedField.Quantity);
            }
        }
    }


    /// <summary>
    /// Opens a touch grid for choosing a product. The text already typed in the search box seeds
    /// the filter. Offline, the dialog uses the cached goods filter; online, it uses the
    /// availability filter for the default storage.
    /// </summary>
    private void OnOpenProductsListButtonClick()
    {
        if (!_docIsSale && _baseDocISN != Guid.Empty)
        {
            throw new ASException(Trade.Common.Resources.NotAllowAddRowForReturn);
        }

        _qty_Weight = 1;
        // The typed text is captured before the box is cleared, because it becomes the dialog's
        // initial search value.
        var bufferValue = _posSearchPanelControl.CodeSearchTextEdit.Text.Trim();
        // Stays empty when the dialog is cancelled or nothing is selected; only a non-blank code
        // leads to a row being added.
        var _materialItemCode = "";
        _posSearchPanelControl.CodeSearchTextEdit.Text = "";
        _realText = "";
        if (Settings.IsOffline)
        {
            var filter = new OfflineGoodsFilter(_priceListType, bufferValue);

            var dlg = new TouchGridControlWithExtraButtons<OfflineGoodsFilterDataProvider.DataRow>(this, filter,
                "MaterialSelectTouchDialog");

            dlg.AllowFindAndFilterByBarCode = true;
            if (dlg.ShowDialog() == true && dlg.SelectedRow != null)
            {
                _materialItemCode = dlg.SelectedRow.MTCode;
                RowChanged();
            }
        }
        else
        {
            // The online filter takes the document date, default storage, price list, retail flag
            // and the typed text, and shows stock availability only if the parameter allows it.
            var filter = new GoodsAvailabilityFilterForInvoices(StatusBar.TB_Time.Text.ToDateOnly(), _defaultStorage,
                _priceListType, _isRetail, bufferValue, "", true, false,
                ParametersExtensions.AllowPOSShowAvailability(Settings.ParametersService), true);

            var dlg = new TouchGridControlWithExtraButtons<GoodsAvailabilityFilterDataRow>(this, filter,
                "MaterialSelectTouchDialog");
            dlg.AllowFindAndFilterByBarCode = true;
            if (dlg.ShowDialog() == true && dlg.SelectedRow != null)
            {
                _materialItemCode = dlg.SelectedRow.MTCode;
                RowChanged();
            }
        }

        // Only reached with a real selection; the chosen code is checked against the material
        // cache before adding.
        if (!string.IsNullOrWhiteSpace(_materialItemCode))
        {
            var materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(_materialItemCode, false);
            if (materialCacheRow == null)
            {
                _posSearchPanelControl.CodeSearchTextEdit.Focus();
                throw new ASException(string.Format(Trade.Common.Resources.MaterialNotExist, _materialItemCode));
            }

            // Added by material code with no unit, so AddNewRowInner falls back to the material's
            // base unit and looks up its barcode.
            var saleRow = AddItemToList(materialCacheRow, _materialItemCode, false);
            var alwaysEditCount = materialCacheRow.IsWeight && _modernPOSSaleableGoodInfoUserControl.ButtonQTY.Visibility == Visibility.Visible;
            // Same marking and weighed-goods handling as in AddFromFavorites.
            if (_useMarking || alwaysEditCount)
            {
                var isMarkable = MarkingHelpers.IsGoodMarkable(saleRow.ItemCode, _useMarking,
                    saleRow.MarkingList.Count != 0, Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(), out var IsRowMarkable);
                saleRow.IsRowMarkable = IsRowMarkable;
                if (_immediatlyOpenMarkingWindow && isMarkable || alwaysEditCount)
                {
                    EditRow(saleRow, SaleWindowHelper.CurrentFocusedField.Quantity);
                }
            }
        }
    }

    #endregion

    #region Business logics
    /// <summary>
    /// Adds or merges one material into the sale list and updates everything that depends on it. It
    /// returns the affected row, or null when the inner call returns -1, for example after a
    /// cancelled price choice.
    /// </summary>
    private SaleRow AddItemToList(MaterialCacheRow materialCacheRow, string identificValue, bool barCode = true,
        decimal retailPrice = 0, string qntUnit = "", bool tryCallDiscountExtension = true)
    {
        SaleRow saleRow = null;
        int retval;
        // The row count is taken before adding so the discount logic can tell an appended row
        // (count changed) from a merge into an existing row (count unchanged).
        int materialsCount = _materialsRowsList.Count;
        // Scanner mode "3" always appends. Mode "2" merges only into the focused row. Any other
        // value merges into any matching row.
        if (ParametersExtensions.ScannerMode(Settings.ParametersService) == "3" /*На каждый шк новая строка*/)
        {
            retval = AddNewRowInner(materialCacheRow, identificValue, ref saleRow, barCode, retailPrice, qntUnit);
        }
        else
        {
            retval = AddNewRowOrMergeInner(materialCacheRow, identificValue, ref saleRow, barCode, retailPrice,
                ParametersExtensions.ScannerMode(Settings.ParametersService) == "2" /*В текущую строку*/, qntUnit);
        }

        if (retval == -1)
        {
            return null;
        }

        // Makes the added or merged row the grid's current item, which is the row the focused-row
        // merge mode checks next time.
        MaterialsGridControl.CurrentItem = saleRow;

        // Discount handling applies only when discounts are enabled; otherwise only the plain row
        // sum is computed.
        if (ParametersExtensions.DiscountUse(Settings.ParametersService))
        {
            // For an online sale that uses the discount extension, no further discount calculation
            // is done here.
            if (_docIsSale && ParametersExtensions.DiscountExtensionUse(Settings.ParametersService) && !Settings.IsOffline)
            {
            }
            else if (_docIsSale && ParametersExtensions.AlwaysCalcDiscountAuto(Settings.ParametersService) && !Settings.IsOffline)
            {
                AutoCalculateDiscount();
            }
            else if (string.IsNullOrWhiteSpace(_priceListType) ||
                (materialsCount != _materialsRowsList.Count && (!_isRetail || saleRow.ItemType == Common.SmartEnums.GoodsTypesSE.Service.Value)))
            {
                CalculateSaleRowDiscountPrice(ref saleRow);
                CalculateSaleRowSummaAndDiscountSumma(saleRow, !_docIsSale || saleRow.DiscountPrice == 0);
            }
            else
            {
                CalculateSaleRowSummaAndDiscountSumma(saleRow);
            }
        }
        else
        {
            CalculateSaleRowSumma(saleRow);
        }

        // After the sums are updated, the grid is refreshed, the document total and status-bar
        // quantity are recalculated, and the search box is cleared and refocused for the next
        // scan. Subscribers to RowInfoChangedEvent then receive the row.
        MaterialsGridControl.RefreshData();
        MaterialsGridControl.RefreshRow(retval);
        CalculateDocumentSumma();
        SetStatusBar_Quantity();
        _posSearchPanelControl.CodeSearchTextEdit.Text = "";
        _realText = "";
        _posSearchPanelControl.CodeSearchTextEdit.Focus();
        RowInfoChangedEvent?.Invoke(saleRow);

        return saleRow;
    }

    /// <summary>
    /// Always appends a new row and returns its grid row handle, or -1 if the retail price choice
    /// is cancelled. The unit and barcode come from the scanned barcode in barcode mode, or from
    /// qntUnit (falling back to the base unit) otherwise. The price comes either from the price
    /// list or from the retail price options.
    /// </summary>
    private int AddNewRowInner(MaterialCacheRow materialCacheRow, string identificValue, ref SaleRow saleRow,
        bool isBarCode = true, decimal retailPrice = 0, string qntUnit = "")
    {
        decimal Price = default;
        string materialUnitCode = "";
        string materialBarCode = null;
        if (isBarCode)
        {
            // If the barcode is not in the cache, materialBarCode stays null and the row keeps the
            // barcode that FillSaleWindowSaleRow copies from the material.
            if (TradeSettings.TradeCacheService.Material.GetItemByBarCode(identificValue, out materialUnitCode, false) != null)
            {
                materialBarCode = identificValue;
            }
        }
        else
        {
            materialUnitCode = string.IsNullOrWhiteSpace(qntUnit) ? materialCacheRow.Unit : qntUnit;
            materialBarCode = TradeSettings.TradeCacheService.Material.GetBarCode(materialCacheRow.Id, materialUnitCode, false)?.BarCode;
        }
        
        // Non-retail documents and services are priced from the price list; retail goods are
        // priced from retailPrice or from the retail price options.
        if (!_isRetail || materialCacheRow.Type == Common.SmartEnums.GoodsTypesSE.Service.Value)
        {
            if (Settings.IsOffline)
            {
                Price = PriceHelper.GetPriceForGivenPriceListAndVATTypeFromCache(_priceListType, _vatType,
                        materialCacheRow.MTCode, materialUnitCode);

                // A zero list price for a material whose base and alternate units differ is
                // retried with the price calculated for the chosen unit.
                if (Price == 0 && materialCacheRow.Unit != materialCacheRow.AltUnit)
                {
                    Price = PriceHelper.GetPriceCalcForUnitByPriceListFromCache(_priceListType, _vatType,
                        materialCacheRow.MTCode, materialUnitCode, StatusBar.TB_Time.Text.ToDateOnly(), _currCode);
                }
            }
            else
            {
                Price = PriceHelper.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, materialCacheRow.Id,
                        materialUnitCode, StringExtensions.ToDateOnly(StatusBar.TB_Time.Text), _currCode);

                if (Price == 0 && materialCacheRow.Unit != materialCacheRow.AltUnit)
                {
                    Price = PriceHelper.GetPriceCalcForUnitByPriceList(_priceListType, _vatType, materialCacheRow.MTCode,
                        materialUnitCode, StatusBar.TB_Time.Text.ToDateOnly(), _currCode);
                }
            }
            // The price-list price is rounded to the price list's rounding degree; retail prices
            // are not rounded here.
            Price = Trade.Common.Methods.RoundPrice(Price, _priceListTypeRoundDgr, true);
        }
        else // Скорость важнее чем роскошь и изящество!
        {
            // Without a quantity-unit row for this unit, the retail price stays 0.
            var qntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(materialCacheRow.Id, materialUnitCode,
                    false);

            if (qntUnitRow != null)
            {
                // Offline, retailPrice is used as passed, even when it is 0.
                if (Settings.IsOffline)
                {
                    Price = retailPrice;
                }
                else if (retailPrice == 0)
                {
                    // Online with no price given, the retail quantity and price options for this
                    // code, unit coefficient, storage and date are loaded. With one option, its
                    // price is used directly. With several, the operator picks one. With none, the
                    // price stays 0.
                    var dlg = new MTRetailQtyAndPrice(materialCacheRow.MTCode, qntUnitRow.Coef, _defaultStorage,
                        StringExtensions.ToDateOnly(StatusBar.TB_Time.Text));

                    dlg.LoadData(LoadSource.None);

                    if (dlg.Data.Count == 1)
                    {
                        Price = Convert.ToDecimal(dlg.CommentMember(0));
                    }
                    else if (dlg.Data.Count > 1)
                    {
                        var dlg1 = new ModalBrowser(dlg, false, true)
                        {
                            Owner = this,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner
                        };

                        // A cancelled choice clears and refocuses the search box and returns -1
                        // before any row is created.
                        if (dlg1.Show())
                        {
                            Price = Convert.ToDecimal(dlg.CommentMember(dlg1.SelectedRowIndex));
                            RowChanged();
                        }
                        else
                        {
                            _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                            _realText = "";
                            _posSearchPanelControl.CodeSearchTextEdit.Focus();
                            RowChanged();
                            return -1;
                        }
                    }
                }
                else
                {
                    Price = retailPrice;
                }
            }
        }

        saleRow = new SaleRow();
        // A zero pending quantity is treated as 1, so an appended row never starts with quantity
        // 0.
        if (_qty_Weight == 0)
        {
            _qty_Weight = 1;
        }

        FillSaleWindowSaleRow(saleRow, materialCacheRow, materialUnitCode, Price, _qty_Weight);
        if (materialBarCode != null)
        {
            saleRow.BarCode = materialBarCode;
        }

        // Row IDs come from _maxRowID, which is incremented after each append. For example, when
        // the counter is 5 the row gets ID 5 and the counter becomes 6.
        saleRow.RowID = _maxRowID;
        _materialsRowsList.Add(saleRow);
        _maxRowID += 1;
        // The new row is last in the list, so its handle is looked up from the last list index.
        return MaterialsGridControl.GetRowHandleByListIndex(_materialsRowsList.Count - 1);
    }


    /// <summary>
    /// Добавляет новую строку или существующей повышает количество
    /// </summary>
    /// <param name="materialCacheRow">Выбранный материал из кэша</param>
    /// <param name="identificValue">Значение по которому поиск, как правило, это или штрихкод или код материала</param>
    /// <param name="saleRow">Строка продажи, которая добавилась или изменилась</param>
    /// <param name="barCode">Поиск по штрихкоду или код материала</param>
    /// <param name="forFocusedRow">Искать совпадение только в текущей строке; если она не совпадает
    /// с identificValue, добавляется новая строка</param>
    /// <returns>
    /// Для новой строки возвращается код строки, которая только что добавленной строкой была.
    /// Для повысившейся строки возвращается код повысившейся строки.
    /// При отмене выбора цены возвращается -1.
    /// </returns>
    private int AddNewRowOrMergeInner(MaterialCacheRow materialCacheRow, string identificValue, ref SaleRow saleRow,
        bool barCode = true, decimal retailPrice = 0, bool forFocusedRow = false, string qntUnit = "")
    {
        decimal Price = default;
        int retval = -1;
        SaleRow currSaleRow = null;
        // In focused-row mode, the current grid item is the only candidate for a merge; if there
        // is no current item, -1 is returned and nothing is added.
        if (forFocusedRow && CalcMTBillListRowCount(true) != 0)
        {
            currSaleRow = (SaleRow)MaterialsGridControl.CurrentItem;
            if (currSaleRow == null)
            {
                return -1;
            }
        }

        for (int i = 0, loopTo = _materialsRowsList.Count - 1; i <= loopTo; i++)
        {
            // In focused-row mode, rows are compared by RowID with the current item, so only that
            // row can match.
            if (!forFocusedRow || currSaleRow.RowID == _materialsRowsList[i].RowID)
            {
                // Deleted rows and gift rows are never merged into.
                if (!_materialsRowsList[i].IsDeleted && !_materialsRowsList[i].IsGift)
                {
                    // && binds tighter than ||, so a row matches on an equal barcode, or on an
                    // equal item code together with an equal unit (when qntUnit is non-blank). The
                    // unit check applies only in code mode. For example, code "A" with unit "kg"
                    // does not match a row for "A" in "pcs".
                    if (barCode && _materialsRowsList[i].BarCode == identificValue
                        || !barCode && _materialsRowsList[i].ItemCode == identificValue
                        && (string.IsNullOrWhiteSpace(qntUnit) || _materialsRowsList[i].UnitCode == qntUnit.Trim()))
                    {
                        // Non-retail documents and services merge by adding the pending quantity
                        // to the matched row, whatever its price.
                        if (!_isRetail || materialCacheRow.Type == Common.SmartEnums.GoodsTypesSE.Service.Value)
                        {
                            _materialsRowsList[i].Quantity += _qty_Weight;

                            saleRow = _materialsRowsList[i];
                            retval = MaterialsGridControl.GetRowHandleByListIndex(i);
                            break;
                        }
                        else // Скорость важнее чем роскошь и изящество!
                        {
                            // Retail goods are looked up at the material's base unit. Without a
                            // unit row, the loop stops; when saleRow is still null, the check
                            // after the loop appends a new row.
                            var qntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(materialCacheRow.Id,
                                        materialCacheRow.Unit,
                                        false);
                            if (qntUnitRow == null)
                            {
                                break;
                            }
                           
                            if (retailPrice == 0)
                            {
                                var dlg = new MTRetailQtyAndPrice(materialCacheRow.MTCode, qntUnitRow.Coef,
                                    _defaultStorage,
                                    StringExtensions.ToDateOnly(StatusBar.TB_Time.Text));

                                dlg.LoadData(LoadSource.None);

                                if (dlg.Data.Count == 1)
                                {
                                    Price = Convert.ToDecimal(dlg.CommentMember(0));
                                }
                                else if (dlg.Data.Count > 1)
                                {
                                    var dlg1 = new ModalBrowser(dlg, false, true)
                                    {
                                        Owner = this,
                                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                                    };

                                    if (dlg1.Show())
                                    {
                                        Price = Convert.ToDecimal(dlg.CommentMember(dlg1.SelectedRowIndex));
                                        RowChanged();
                                    }
                                    else
                                    {
                                        _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                                        _realText = "";
                                        _posSearchPanelControl.CodeSearchTextEdit.Focus();
                                        RowChanged();
                                        return -1;
                                    }
                                }
                            }
                            else
                            {
                                Price = retailPrice;
                            }

                            // If the chosen retail price equals the matched row's price, the
                            // quantity is added to that row.
                            if (Price == _materialsRowsList[i].Price)
                            {
                                _materialsRowsList[i].Quantity += _qty_Weight;

                                saleRow = _materialsRowsList[i];
                                retval = MaterialsGridControl.GetRowHandleByListIndex(i);
                                break;
                            }

                            // Otherwise the whole list is searched for a row with the same item
                            // ID, base unit and chosen price, so that each distinct retail price
                            // keeps its own row.
                            for (int j = 0, loopTo1 = _materialsRowsList.Count - 1; j <= loopTo1; j++)
                            {
                                if (_materialsRowsList[j].ItemID == materialCacheRow.Id
                                    && _materialsRowsList[j].UnitCode == materialCacheRow.Unit
                                    && _materialsRowsList[j].Price == Price)
                                {
                                    _materialsRowsList[j].Quantity += _qty_Weight;

                                    saleRow = _materialsRowsList[j];
                                    retval = MaterialsGridControl.GetRowHandleByListIndex(j);
                                    break;
                                }
                            }

                            if (saleRow != null)
                            {
                                break;
                            }

                            // With no row at that price, a new base-unit row is appended with the
                            // chosen price, the cached barcode for that unit and the next RowID.
                            saleRow = new SaleRow();
                            FillSaleWindowSaleRow(saleRow, materialCacheRow, materialCacheRow.Unit, Price,
                                _qty_Weight);

                            var barCodeRow = TradeSettings.TradeCacheService.Material.GetBarCode(materialCacheRow.Id,
                                materialCacheRow.Unit, false);
                            
                            if (barCodeRow != null)
                            {
                                saleRow.BarCode = barCodeRow.BarCode;
                            }

                            saleRow.RowID = _maxRowID;
                            _materialsRowsList.Add(saleRow);
                            _maxRowID += 1;
                            retval = MaterialsGridControl.GetRowHandleByListIndex(_materialsRowsList.Count - 1);
                            break;
                        }
                    }
                }
            }
        }

        // When nothing matched, or the row found is deleted or a gift, a new row is appended
        // instead with the same arguments.
        if (saleRow == null || saleRow.IsDeleted || saleRow.IsGift)
        {
            retval = AddNewRowInner(materialCacheRow, identificValue, ref saleRow, barCode, retailPrice, qntUnit);
        }

        return retval;
    }

    /// <summary>
    /// Copies the material's type, identity, unit, VAT, quantity and price into the row and
    /// computes its sums, using discounts when discounts are enabled without the discount
    /// extension.
    /// </summary>
    private void FillSaleWindowSaleRow(SaleRow saleRow, MaterialCacheRow materialRow, string unitCode,
        decimal price, decimal quantity)
    {
        // -- Тип
        saleRow.ItemType = materialRow.Type;
        // Goods get the default storage and an unselected party flag. Other types get no storage
        // and a null party flag.
        if (materialRow.Type == Common.SmartEnums.GoodsTypesSE.Good.Value)
        {
            saleRow.Storage = _defaultStorage;
            saleRow.IsPartySelected = false;
        }
        else
        {
            saleRow.Storage = "";
            saleRow.IsPartySelected = null;
        }

        saleRow.ItemID = materialRow.Id;
        saleRow.ItemCode = materialRow.MTCode;
        saleRow.ItemName = materialRow.Caption;
        saleRow.BarCode = materialRow.BarCode;

        // -- Ед. изм.
        saleRow.UnitCode = unitCode;
        // The unit's short name comes from the unit cache, or an empty string if the unit is not
        // found.
        saleRow.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(unitCode, false)?.Brief ?? "";

        // -- Цены
        saleRow.VAT = materialRow.VAT;
        saleRow.Quantity = quantity;
        saleRow.Price = price;

        //--Скидки
        if (ParametersExtensions.DiscountUse(Settings.ParametersService) && !ParametersExtensions.DiscountExtensionUse(Settings.ParametersService))
        {
            // Пересчитывать авто нельзя, т.к. по стандартной скидке вторая строка может не подобрать скидку с БС
            if (!Settings.IsOffline || !ParametersExtensions.CalcDiscountAuto(Settings.ParametersService))
            {
                // The percent comes from the discount panel's text box; Convert.ToDecimal throws
                // on text that is not a number.
                saleRow.Discount = Convert.ToDecimal(_modernPOSSaleDiscountInfoUserControl.TB_DiscountPercent.Text);
                // A zero panel discount falls back to the material's own discount for returns, or
                // when no discount price list is set.
                if (saleRow.Discount == 0)
                {
                    if (!_docIsSale || string.IsNullOrWhiteSpace(_discountPriceListType))
                    {
                        saleRow.Discount = materialRow.Discount;
                    }
                }

                CalculateSaleRowDiscountPrice(ref saleRow);
                CalculateSaleRowSummaAndDiscountSumma(saleRow, !_docIsSale || saleRow.DiscountPrice == 0);
                // BeginSumma is quantity times price, rounded to two places; for example, 3 ×
                // 12.50 gives 37.50.
                saleRow.BeginSumma = (saleRow.Quantity * saleRow.Price).RoundAs(2);
                // Returning here skips the plain sum calculation below, which would otherwise
                // overwrite the discounted sums.
                return;
            }
        }

        // Reached when discounts are off, the discount extension is used, or the session is
        // offline with automatic discount calculation.
        CalculateSaleRowSumma(saleRow);
    }

    #endregion
}
