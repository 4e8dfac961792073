/*
 * Handles the header-field events of the MT bill window: partner picked through a modal browser or
 * entered as a code, and storage, cash desk and date changes. Partner_ClickDropDown stores the
 * chosen contract in _contract and sets _partClickDropDown before it assigns the partner code, so
 * Partner_EditValueChanged then applies that contract rather than looking up a default one. Each
 * handler reads partner, contract, storage and cash data from TradeSettings.TradeCacheService, and
 * asks the trade client's CommonServices for availability, exchange rates and bonus card checks.
 * Accepted values go into PO and the shared bonus, price list, discount and retail fields, and
 * totals are then refreshed. While _readOnlyAfterCheckPrint is set, partner changes only record
 * codes.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using static QuataVik.SME.Core.UI.Settings;
using BonusTypeSE = QuataVik.SME.Trade.Common.SmartEnums.BonusTypeSE;
using GoodsTypesSE = QuataVik.SME.Trade.Common.SmartEnums.GoodsTypesSE;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Resources = QuataVik.SME.Trade.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
    {
        private void Partner_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            // Opens a modal browser over the partner drop-down's own data view, at the position
            // given by the event. The browser's selected row index is then used to read both the
            // row key and its value member.
            IDropDownView dataView = _partner.DataView;
            ModalBrowser browser = new ModalBrowser(dataView, false, true)
            {
                Owner = e.Owner,
                Left = e.Left,
                Top = e.Top
            };
            if (browser.Show(false))
            {
                // The key of a browser row carries both the contract and the partner code. This
                // lets one pick fix the contract directly, without the default-contract lookup
                // that a typed partner code goes through.
                var row = (ContractDataProvider.DataRow.Key)dataView.KeyMember(browser.SelectedRowIndex);
                if (row != null)
                {
                    _contract = row.Contract;
                    PO.PartnerContractGroup.ContractCode = _contract;
                    _partCode = row.PartCode;

                    if (!_readOnlyAfterCheckPrint)
                    {
                        PartnerCacheRow.ContractRow cachedContract = null;
                        // The cached contract is looked up only when the picked row has a
                        // non-blank value member. If it is blank, cachedContract stays null and
                        // the bonus and price-type steps below are skipped.
                        if (!string.IsNullOrWhiteSpace(dataView.ValueMember(browser.SelectedRowIndex)))
                        {
                            cachedContract = TradeSettings.TradeCacheService.Partner.GetContract(
                                _partCode, _contract, out PartnerCacheRow part, false);
                            if (!PO.StoredInDb)
                            {
                                // Bonus card checks run only for documents not yet stored in the
                                // database. A saved bill keeps the card state it was saved with.
                                ValidateBonusCard(part, cachedContract);
                            }
                        }

                        if (cachedContract != null)
                        {
                            // _partContractBonusPercentOrPoint holds either a percent or a point
                            // value, depending on the document's bonus type. Any consumer must
                            // read it with the same _bonusType.
                            if (_bonusType == BonusTypeSE.ByPercent)
                            {
                                _partContractBonusPercentOrPoint = cachedContract.Bonus;
                            }
                            else
                            {
                                _partContractBonusPercentOrPoint = cachedContract.Point;
                            }

                            // The price list is switched only when the contract names a non-blank
                            // price type that differs from the current one. This avoids re-running
                            // PriceListTypeEditValueChanged when nothing changed.
                            if (!string.IsNullOrWhiteSpace(cachedContract.PriceType)
                                && _priceListType != cachedContract.PriceType)
                            {
                                _priceListType = cachedContract.PriceType;
                                PriceListTypeEditValueChanged(_priceListType);
                            }
                        }

                        if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                        {
                            On_DiscountClick();
                        }

                        // A new partner invalidates bonus amounts earned or spent under the
                        // previous partner. Every row's accumulated and used bonus is therefore
                        // zeroed, and the pay-by-bonus amount is reset and its layout item hidden.
                        foreach (MTBillSpecificationRow item in _mtBillList)
                        {
                            item.AccumulatedBonus = 0;
                            item.UsedBonus = 0;
                        }
                        _summaPayByBonus.EditValue = 0M;
                        ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
                        UpdateChangeOrPaySum();

                        // A remembered prepayment partner/contract pair that equals the pair just
                        // chosen is cleared. A pair for a different partner or contract is kept.
                        if (!string.IsNullOrWhiteSpace(_prepaymentPartnerCode) && _prepaymentPartnerCode == _partCode && _prepaymentContractCode == PO.PartnerContractGroup.ContractCode)
                        {
                            _prepaymentPartnerCode = "";
                            _prepaymentContractCode = "";
                        }
                    }
                }

                // The flag must be set before _partner.Code is assigned. The assignment raises
                // Partner_EditValueChanged, which checks this flag and keeps the contract chosen
                // here instead of replacing it with the partner's default contract.
                _partClickDropDown = true;
                _partner.Code = dataView.ValueMember(browser.SelectedRowIndex);
            }

            // The control's own drop-down is always cancelled, whether or not the user confirmed a
            // row in the browser.
            e.Cancel = true;
        }

        private void Partner_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            Partner_EditValueChanged();
        }

        /// <summary>
        /// Applies the partner now in _partner.Code to the document. This runs both on user edits
        /// and on the assignment made by Partner_ClickDropDown. A blank code or a code missing from
        /// the cache takes the final else branch, which clears the contract and bonus state.
        /// </summary>
        private void Partner_EditValueChanged()
        {
            PartnerCacheRow cachedPartner = null;
            if (!string.IsNullOrWhiteSpace(_partner.Code))
            {
                cachedPartner = TradeSettings.TradeCacheService.Partner.GetItem(_partner.Code, false);
            }

            if (cachedPartner != null)
            {
                PartnerCacheRow cachedPartnerFromContractGet;
                // While the document is being loaded into the controls, the contract already
                // stored in PO is used. Otherwise the partner's default contract for the currency
                // code "AMD" is taken; for example, typing a partner code on a new bill selects
                // that partner's default contract for that currency.
                PartnerCacheRow.ContractRow cachedContract = IsLoadingDataToControls
                                                                 ? TradeSettings.TradeCacheService.Partner.GetContract(
                                                                     _partner.Code,
                                                                     PO.PartnerContractGroup.ContractCode,
                                                                     out cachedPartnerFromContractGet, false)
                                                                 : TradeSettings.TradeCacheService.Partner.GetDefaultContract(
                                                                     _partner.Code, "AMD",
                                                                     out cachedPartnerFromContractGet, false);

                if (!_readOnlyAfterCheckPrint)
                {
                    if (cachedContract != null)
                    {
                        // Neither flag set means the partner was typed or loaded, so the contract
                        // found above is applied. When the drop-down or the magnetic card reader
                        // set a flag, the else branch applies the contract already held in
                        // _contract.
                        if (!_partClickDropDown && !_partReadMagneticCard)
                        {
                            // Unlike the flagged branch below, this branch also skips validation
                            // for offline documents.
                            if (!PO.StoredInDb && !IsOfflineDoc)
                            {
                                ValidateBonusCard(cachedPartnerFromContractGet, cachedContract);
                            }

                            if (_bonusType == BonusTypeSE.ByPercent)
                            {
                                _partContractBonusPercentOrPoint = cachedContract.Bonus;
                            }
                            else
                            {
                                _partContractBonusPercentOrPoint = cachedContract.Point;
                            }

                            if (!string.IsNullOrWhiteSpace(cachedContract.PriceType)
                                && _priceListType != cachedContract.PriceType)
                            {
                                _priceListType = cachedContract.PriceType;
                                PriceListTypeEditValueChanged(_priceListType);
                            }

                            PO.PartnerContractGroup.ContractCode = cachedContract.Contract;
                            _contract = PO.PartnerContractGroup.ContractCode;
                            _partCode = cachedPartnerFromContractGet.PartCode;

                            // The discount percent and bonus resets are skipped during loading.
                            // This keeps the values restored from the saved document.
                            if (!IsLoadingDataToControls)
                            {
                                if (_paramUseDiscount)
                                {
                                    _discountPercent.EditValue = cachedContract.Percent;
                                }

                                foreach (MTBillSpecificationRow item in _mtBillList)
                                {
                                    item.AccumulatedBonus = 0;
                                    item.UsedBonus = 0;
                                }
                                _summaPayByBonus.EditValue = 0M;
                                ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
                            }
                        }
                        else
                        {
                            // Reuses the contract chosen by the drop-down or card reader and
                            // fetches it again from the cache. The default contract found above is
                            // discarded.
                            PO.PartnerContractGroup.ContractCode = _contract;

                            cachedContract = TradeSettings.TradeCacheService.Partner.GetContract(_partner.Code,
                                _contract, out cachedPartnerFromContractGet, false);

                            if (!PO.StoredInDb)
                            {
                                ValidateBonusCard(cachedPartnerFromContractGet, cachedContract);
                            }

                            if (cachedContract != null)
                            {
                                if (_bonusType == BonusTypeSE.ByPercent)
                                {
                                    _partContractBonusPercentOrPoint = cachedContract.Bonus;
                                }
                                else
                                {
                                    _partContractBonusPercentOrPoint = cachedContract.Point;
                                }

                                if (_paramUseDiscount)
                                {
                                    _discountPercent.EditValue = cachedContract.Percent;
                                }

                                if (!string.IsNullOrWhiteSpace(cachedContract.PriceType)
                                    && _priceListType != cachedContract.PriceType)
                                {
                                    _priceListType = cachedContract.PriceType;
                                    PriceListTypeEditValueChanged(_priceListType);
                                }

                                _partCode = cachedPartnerFromContractGet.PartCode;

                                if (!IsLoadingDataToControls)
                                {
                                    foreach (MTBillSpecificationRow item in _mtBillList)
                                    {
                                        item.AccumulatedBonus = 0;
                                        item.UsedBonus = 0;
                                    }
                                    _summaPayByBonus.EditValue = 0M;
                                    ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
                                }
                            }

                            // Both flags are cleared once the picked contract has been applied.
                            // The next partner change then goes through the default-contract path
                            // again.
                            _partClickDropDown = false;
                            _partReadMagneticCard = false;
                        }

                        if (!string.IsNullOrWhiteSpace(_prepaymentPartnerCode) && _prepaymentPartnerCode == _partner.Code && _prepaymentContractCode == PO.PartnerContractGroup.ContractCode)
                        {
                            _prepaymentPartnerCode = "";
                            _prepaymentContractCode = "";
                        }
                    }
                    else
                    {
                        // The partner exists but has no usable contract, so the document contract
                        // code is blanked. The discount is reset only for an empty bill outside
                        // loading, so discounts already applied to rows stay as they are.
                        PO.PartnerContractGroup.ContractCode = "";

                        if (_mtBillList.Count == 0 && !IsLoadingDataToControls)
                        {
                            _discountPercent.EditValue = default(decimal);
                        }
                    }
                }
                else if (cachedContract != null)
                {
                    // In read-only mode after the check print, only the contract and partner codes
                    // are recorded. Prices, bonuses and discounts are left untouched.
                    PO.PartnerContractGroup.ContractCode = cachedContract.Contract;
                    _contract = PO.PartnerContractGroup.ContractCode;
                    _partCode = cachedPartnerFromContractGet.PartCode;
                }
            }
            else
            {
                // Unknown or blank partner: the contract code and the added-bonus sum are cleared
                // even in read-only mode. _contract then copies the now-empty contract code.
                PO.PartnerContractGroup.ContractCode = "";
                _sumAddBonus = 0;

                if (!_readOnlyAfterCheckPrint)
                {
                    _isPartContractWithBonus = false;
                    _partContractBonusPercentOrPoint = default(decimal);
                    _contract = PO.PartnerContractGroup.ContractCode;
                    _partCode = "";

                    if (!IsLoadingDataToControls)
                    {
                        // The header discount is zeroed for an empty bill, or when automatic
                        // discount modes are in use. In the auto case, the On_DiscountClick call
                        // below recomputes it.
                        if (_mtBillList.Count == 0 || (_paramUseDiscount && _anyAutoDiscountModeIsEnabled))
                        {
                            _discountPercent.EditValue = 0M;
                        }
                        foreach (MTBillSpecificationRow item in _mtBillList)
                        {
                            item.AccumulatedBonus = 0;
                            item.UsedBonus = 0;
                        }
                        _summaPayByBonus.EditValue = 0M;
                        _summaCredit.EditValue = 0M;
                        ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
                    }
                }
            }

            // These final steps run on every path, including read-only and unknown partner.
            // Totals, the automatic discount and the customer pole display then always reflect the
            // current partner.
            UpdateChangeOrPaySum();

            if (_paramUseDiscount && _alwaysCalcDiscountAuto)
            {
                On_DiscountClick();
            }

            SetBuyerInfoToPoleDisplay();
        }

        /// <summary>
        /// The whole handler is skipped for offline documents. Otherwise it checks that the user
        /// may use the new storage, optionally moves goods rows to it, then resets party selections
        /// and prices and sets the grid's edit permissions for the storage's retail mode.
        /// </summary>
        private void Storage_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!IsOfflineDoc)
            {
                bool allow = true;
                // The server availability check runs only for a non-blank code that exists in the
                // storage cache, and only while the control is editable. If the server refuses,
                // the old code is restored and the user is warned. Returning here leaves the rows
                // unchanged.
                if (!string.IsNullOrWhiteSpace(e.NewValue.ToString())
                    && TradeSettings.TradeCacheService.Storage.GetItem(e.NewValue.ToString(), false) != null
                    && !_storage.IsReadOnly)
                {
                    if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(e.NewValue.ToString(),
                            -1))
                    {
                        e.Handled = true;
                        _storage.Code = e.OldValue.ToString();
                        MessageBox.Show(
                            string.Format(TradeResources.StorageNotAvailForUser,
                                QuataVik.SME.Core.UI.Settings.LoginService.UserName, e.NewValue.ToString()),
                            QuataVik.SME.Core.UI.Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }

                    // Rows are moved to the header storage only when the bill has rows and the
                    // per-row storage column is hidden. When that column is shown, each row keeps
                    // its own storage.
                    if (_mtBillList.Count != 0 && !_isShowStorageColInMTBill)
                    {
                        // The user is asked only if some goods row already has a different,
                        // non-blank storage, and No is the default button. Answering No restores
                        // the old code. Otherwise every goods row (service rows excluded) takes
                        // the new storage.
                        if (_mtBillList.Any(row => row.ItemType == GoodsTypesSE.Good && !string.IsNullOrWhiteSpace(row.Storage) && row.Storage != _storage.Code) &&
                            MessageBox.Show(TradeResources.ChangeStorageValues,
                                QuataVik.SME.Core.UI.Settings.ProgramName,
                                MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) ==
                            MessageBoxResult.No)
                        {
                            allow = false;
                            _storage.Code = (string)e.OldValue;
                        }

                        if (allow)
                        {
                            foreach (MTBillSpecificationRow item in _mtBillList)
                            {
                                if (item.ItemType == GoodsTypesSE.Good)
                                {
                                    item.Storage = (string)e.NewValue;
                                }
                            }

                            if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                            {
                                On_DiscountClick();
                            }

                            CalculateDocumentSumma();
                        }
                    }
                }

                // Comparing after TrimStart ends the handler when the values differ only in
                // leading whitespace. The availability check and row moves above have already run
                // by then.
                if (((string)e.NewValue).TrimStart() == ((string)e.OldValue).TrimStart())
                {
                    return;
                }

                if (!_storage.DoValidate())
                {
                    return;
                }

                // A storage missing from the cache counts as non-retail. For retail storages no
                // rounding degree is fetched; for others it is requested from the server for the
                // current price list type.
                _retail = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code, false)?.Retail
                          ?? false;
                if (_retail)
                {
                    _priceListTypeRoundDgr = "";
                }
                else
                {
                    _priceListTypeRoundDgr =
                        TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(_priceListType);
                }

                // These price-column settings are overwritten by the permission block further
                // down, which sets AllowEditing again in every branch.
                if (_retail)
                {
                    _priceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                }
                else if (_allowChangeSalePrices)
                {
                    _priceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                }

                if (_mtBillList.Count != 0)
                {
                    // Without FEFO distribution, the user is told only once, on the first goods
                    // row whose party selection is anything other than false, that party values
                    // changed with the storage.
                    if (!_distributByFEFO)
                    {
                        foreach (MTBillSpecificationRow item in _mtBillList)
                        {
                            if (item.ItemType == GoodsTypesSE.Good && item.IsPartySelected != false)
                            {
                                MessageBox.Show(string.Format(TradeResources.PartiesValuesChanged, QuataVik.SME.Common.Resources.Storage), Caption,
                                    MessageBoxButton.OK, MessageBoxImage.Information);
                                break;
                            }
                        }
                    }

                    // With FEFO the selected-parties list is rebuilt. Each goods row's quantity is
                    // spread over the new storage's parties by expiry date, and the row is marked
                    // as having parties. Without FEFO every goods row is unmarked and the list is
                    // emptied.
                    if (_distributByFEFO)
                    {
                        PO.MTExpDocSelectedPartiesList.Clear();
                        for (int i = 0; i <= _mtBillList.Count - 1; i++)
                        {
                            if (_mtBillList[i].ItemType == GoodsTypesSE.Good)
                            {
                                DistributeQtyByExpiredDate(_mtBillList[i].RowID, _storage.Code,
                                                           _mtBillList[i].ItemCode, _mtBillList[i].UnitCode,
                                                           _mtBillList[i].Quantity);
                                _mtBillList[i].IsPartySelected = true;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i <= _mtBillList.Count - 1; i++)
                        {
                            if (_mtBillList[i].ItemType == GoodsTypesSE.Good)
                            {
                                _mtBillList[i].IsPartySelected = false;
                            }
                        }
                        PO.MTExpDocSelectedPartiesList.Clear();
                    }

                    // Switching to a retail storage zeroes price, discount price, sum and discount
                    // sum on goods rows. Service rows keep their amounts.
                    if (_retail)
                    {
                        foreach (MTBillSpecificationRow item in _mtBillList)
                        {
                            if (item.ItemType == GoodsTypesSE.Good)
                            {
                                item.Price = 0;
                                item.DiscountPrice = 0;
                                item.Summa = 0;
                                item.DiscountSumma = 0;
                            }
                        }

                        if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                        {
                            On_DiscountClick();
                        }
                    }
                }

                // The grid permissions depend on whether discounts are used, whether sale prices
                // and discount prices may be changed, and on retail mode. A column with AllowFocus
                // false cannot take focus, so users cannot enter it, whatever its AllowEditing
                // says.
                if (!_paramUseDiscount)
                {
                    if (!_allowChangeSalePrices)
                    {
                        _priceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                        _priceCol.AllowFocus = false;
                        _summaCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                        _summaCol.AllowFocus = false;
                    }
                    else
                    {
                        if (_retail)
                        {
                            _priceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                            _priceCol.AllowFocus = true;
                            _summaCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                            _summaCol.AllowFocus = false;
                        }
                        else
                        {
                            _priceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                            _priceCol.AllowFocus = true;
                            _summaCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                            _summaCol.AllowFocus = true;
                        }
                    }
                }
                else // "_useDiscount"
                {
                    // With no change rights at all, price, discount, discount price and sum are
                    // all unfocusable.
                    if (!_allowChangeSalePrices && !_allowChangeDiscountPrices)
                    {
                        _priceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                        _priceCol.AllowFocus = false;
                        _discountCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                        _discountCol.AllowFocus = false;
                        _discountPriceCol.AllowEditing =
                            DevExpress.Utils.DefaultBoolean.True;
                        _discountPriceCol.AllowFocus = false;
                        _summaCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                        _summaCol.AllowFocus = false;
                    }
                    else if (_allowChangeSalePrices && !_allowChangeDiscountPrices)
                    {
                        if (_retail)
                        {
                            _priceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                        }
                        else
                        {
                            _priceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        }

                        _priceCol.AllowFocus = true;
                        _discountCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                        _discountCol.AllowFocus = false;
                        _discountPriceCol.AllowEditing =
                            DevExpress.Utils.DefaultBoolean.True;
                        _discountPriceCol.AllowFocus = false;
                        _summaCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                        _summaCol.AllowFocus = false;
                    }
                    else if (!_allowChangeSalePrices && _allowChangeDiscountPrices)
                    {
                        _priceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                        _priceCol.AllowFocus = false;
                        _discountCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        _discountCol.AllowFocus = true;
                        _discountPriceCol.AllowEditing =
                            DevExpress.Utils.DefaultBoolean.False;
                        _discountPriceCol.AllowFocus = true;
                        _summaCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        _summaCol.AllowFocus = true;
                    }
                    else
                    {
                        if (_retail)
                        {
                            _priceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                        }
                        else
                        {
                            _priceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        }

                        _priceCol.AllowFocus = true;
                        _discountCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        _discountCol.AllowFocus = true;
                        _discountPriceCol.AllowEditing =
                            DevExpress.Utils.DefaultBoolean.False;
                        _discountPriceCol.AllowFocus = true;
                        _summaCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        _summaCol.AllowFocus = true;
                    }
                }
            }
        }

        private void CashDesk_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The server is asked about the cash desk only when the current code is non-blank and
            // known to the cash cache. If it refuses, the old value is restored, the user is
            // warned, and the shift and document number updates below are skipped.
            if (!string.IsNullOrWhiteSpace(_cashDesk.Code) && TradeSettings.TradeCacheService.Cash.GetItem(_cashDesk.Code, false) != null
                && !TradeSettings.CreateTradeClient().CommonServices.IsCashDeskAvailable((string)e.NewValue, -1))
            {
                e.Handled = true;
                _cashDesk.Code = (string)e.OldValue;
                MessageBox.Show(string.Format(TradeResources.CashDeskNotAvailForUser,
                    QuataVik.SME.Core.UI.Settings.LoginService.UserName, (string)e.NewValue), QuataVik.SME.Core.UI.Settings.ProgramName, MessageBoxButton.OK,
                    MessageBoxImage.Warning);
                return;
            }

            // POS terminal info is refreshed only on a real change, and not in Edit view mode. The
            // cashier shift and next document number are refreshed after every accepted change.
            if ((string)e.NewValue != (string)e.OldValue && _viewMode != QuataVik.SME.Core.UI.Enums.WindowViewMode.Edit)
            {
                SetPOSTerminalInfo();
            }

            SetCashierShiftNumber();
            SetNextDocumentNumber();
        }

        /// <summary>
        /// Supplies the selected cash desk code as the related info for the next document number.
        /// It can be blank when no desk is chosen.
        /// </summary>
        protected override string NextDocNumberRelatedInfo()
        {
            return _cashDesk.Code;
        }

        /// <summary>
        /// Runs only when the date validates and has a value. It refreshes exchange rates for the
        /// new date, re-runs the automatic discount, and for unsaved bills with a partner asks the
        /// server whether the partner's card is still valid on that date.
        /// </summary>
        private void Date_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!_date.DoValidate() || !_date.EditValue.HasValue)
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(_currCode.Code))
            {
                try
                {
                    // With any automatic discount mode enabled, the discount price list type is
                    // blanked; otherwise the configured default type is used.
                    DiscountPriceListType = _anyAutoDiscountModeIsEnabled ? "" : _defaultMTCheckDiscountPriceType;
                    // The discount price list currency's rate and base are fetched only when that
                    // currency is set, differs from the document currency and is not "AMD". The
                    // document currency's rate is fetched unless it is "AMD". If any lookup
                    // throws, the exception is swallowed and the previous rate and base values
                    // remain.
                    if (!string.IsNullOrWhiteSpace(_discountPriceListCurr) && _discountPriceListCurr != _currCode.Code && _discountPriceListCurr != "AMD")
                    {
                        ExchangeRate discountPriceListCurrExchangeRates = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_discountPriceListCurr,
                            _date.EditValue.Value);
                        _discountPriceListCurrRate = discountPriceListCurrExchangeRates.Rate;
                        _discountPriceListCurrBase = discountPriceListCurrExchangeRates.Base;
                    }

                    if (_currCode.Code != "AMD")
                    {
                        ExchangeRate docCurrExchangeRates =
                            TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code,
                                _date.EditValue.Value);
                        _docCurrRate = docCurrExchangeRates.Rate;
                        _docCurrBase = docCurrExchangeRates.Base;
                    }
                }
                catch
                {
                }
            }

            if (_paramUseDiscount && _alwaysCalcDiscountAuto)
            {
                On_DiscountClick();
            }

            // Card validation is skipped when no partner is set and for bills already stored in
            // the database.
            if (string.IsNullOrWhiteSpace(_partner.Code))
            {
                return;
            }
            if (PO.StoredInDb)
            {
                return;
            }

            var cachedContract = TradeSettings.TradeCacheService.Partner.GetContract(_partner.Code,
                PO.PartnerContractGroup.ContractCode, out PartnerCacheRow cachedPartnerFromContractGet, false);

            try
            {
                // The server check receives the partner code, the contract, the new date and
                // whether the discount server connection parameter is on. When the check fails,
                // the partner is cleared before an exception is thrown.
                if (!TradeSettings.CreateTradeClient().CommonServices.BonusCardValidation(cachedPartnerFromContractGet.PartCode,
                        cachedContract.Contract, _date.EditValue,
                        Common.Parameters.ParametersExtensions.ConnectTob2bquatavikDiscountServer(
                            QuataVik.SME.Core.UI.Settings.ParametersService)))
                {
                    // A cancelled card gives the bonus-card message when bonuses are allowed and
                    // the card is a bonus card, and the plain card message otherwise.
                    if (cachedContract.BonusCardCanceled)
                    {
                        _partner.Code = "";
                        if (_allowUseBonus && cachedContract.IsBonusCard)
                        {
                            throw new ASException(TradeResources.BonusCardIsCanceled);
                        }

                        throw new ASException(TradeResources.CardIsCanceled);
                    }

                    _partner.Code = "";
                    // For a card that is not cancelled but invalid, the checks go in order. A
                    // bonus card with the discount server connection enabled gets the message for
                    // that case. Any other bonus card gets the bonus-card message. Everything else
                    // gets the plain card message.
                    if (_allowUseBonus && cachedContract.IsBonusCard &&
                        Common.Parameters.ParametersExtensions.ConnectTob2bquatavikDiscountServer(QuataVik.SME.Core.UI.Settings.ParametersService))
                    {
                        throw new ASException(TradeResources.BonusCardIsNotValidForBSUser);
                    }

                    if (_allowUseBonus && cachedContract.IsBonusCard)
                    {
                        throw new ASException(TradeResources.BonusCardIsNotValid);
                    }

                    throw new ASException(TradeResources.CardIsNotValid);
                }
            }
            catch (Exception ex)
            {
                // Every exception from this block, including the validation results thrown above,
                // is passed to the shared error handler with true. The date change itself stays in
                // effect.
                QuataVik.SME.Core.UI.Settings.ErrorHandler(ex, true);
            }
        }
    }
}
