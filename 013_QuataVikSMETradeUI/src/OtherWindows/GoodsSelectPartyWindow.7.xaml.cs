/*
 * Copies the values entered in this dialog into a specification row for one of several document
 * kinds: invoice, retail invoice, bill, move, or move with confirmation. Each InnerSave method
 * starts the same way. In new mode it creates a row, appends it to that kind's list and reports
 * the row's index through mtListCount; in other modes it takes the source row already held in a
 * field. It then fills the row from the editors, resolving the item's id and type (or material
 * code) through the material cache and the unit brief through the unit cache. FEFO_Click checks
 * the party box and then passes the current quantity to DistributeQtyByExpiredDate.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.Documents;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Extensions;
using static QuataVik.SME.Trade.Common.Models.Documents.MTMoveWithConfirmation;
using DevExpress.Xpf.Editors.Settings;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.OtherWindows
{
    /// <summary>
    /// Interaction logic for GoodsSelectPartyWindow.xaml
    /// </summary>
    public partial class GoodsSelectPartyWindow : ThemedWindow
    {
        #region Invoice
        /// <summary>
        /// Returns the filled row through the out parameter; mtListCount changes only in new mode,
        /// so in other modes the caller's value comes back unchanged.
        /// </summary>
        private void InnerSaveForInvoice(MTInvoiceWindow doc, out MTInvoiceWindow.MTInvoiceSpecificationRow mtInvoiceRow, ref int mtListCount)
        {
            if (_mode == DialogWindowMode.NewMode)
            {
                // A new row is bound to the invoice document passed in, and it is added to the
                // list before its fields are set.
                mtInvoiceRow = new MTInvoiceWindow.MTInvoiceSpecificationRow(doc);
                _mtInvoicesList.Add(mtInvoiceRow);
                // Index of the row just appended: a list holding 3 rows has Count 4 after the add,
                // giving index 3.
                mtListCount = _mtInvoicesList.Count - 1;
            }
            else
                mtInvoiceRow = _mtInvoiceSourceRow; // possible only with materials

            // Anbardan
            mtInvoiceRow.Storage = _storage.Code;

            // Kodu
            mtInvoiceRow.ItemCode = _itemCode.Code;

            // The material cache must know the item code, because the result is dereferenced below
            // without a null check; its Type and Id overwrite any values the row already held.
            var item = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);

            // Novu (ItemType) MaterialCacheRow
            mtInvoiceRow.ItemType = item.Type;

            // (ItemID) MaterialCacheRow
            mtInvoiceRow.ItemID = item.Id;

            // Mal/xidmətin adı
            mtInvoiceRow.ItemName = _itemName.Text;

            // Ölçü vahidinin kodu
            mtInvoiceRow.UnitCode = _unit.Code;
                
            // Unit brief
            mtInvoiceRow.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(_unit.Code, false)?.Brief ?? "";

            // From the description on, the pricing block works as follows. Discount comes from the
            // percent editor if present, otherwise from the document-level percent when only the
            // discount-price editor exists, and is otherwise left as the row had it. DiscountPrice
            // falls back to Price. DiscountSumma is Quantity × Price − Summa rounded to 2 places;
            // for example, 3 × 10.00 with Summa 27.00 gives 3.00.
            mtInvoiceRow.RowDescription = _rowDesc.Text;

            // Miqdarı
            mtInvoiceRow.Quantity = _quantity.Value;

            // Qiyməti
            mtInvoiceRow.Price = _initPrice.Value;

            // Endirim faizi
            if (_existDiscountPercentControl)
                mtInvoiceRow.Discount = _discountPercent.Value;
            else if (_existDiscountPriceControl)
                mtInvoiceRow.Discount = _docDiscountPercent;

            // Endirimli qiymət
            if (_existDiscountPriceControl)
                mtInvoiceRow.DiscountPrice = _discountPrice.Value;
            else
                mtInvoiceRow.DiscountPrice = mtInvoiceRow.Price;

            // Məbləği
            mtInvoiceRow.Summa = _summa.Value;

            // Endirim məbləği
            if (_useDiscount)
                mtInvoiceRow.DiscountSumma = (mtInvoiceRow.Quantity * mtInvoiceRow.Price - mtInvoiceRow.Summa).RoundAs(2);
            else 
                mtInvoiceRow.DiscountSumma = 0;

            // Environmental fee fields are written only for goods rows when fees are in use; for
            // other rows, the values already on the row stay.
            if(_useEnvFees && mtInvoiceRow.ItemType == InvoiceRowTypeSE.Goods.Value)
            {
                // Exgesiya faizi
                mtInvoiceRow.EnvFeePercent = _envFeePercent.Value;

                // Exgesiya məbləği
                mtInvoiceRow.EnvFeeSumma = _envFeeSumma.Value;
            }

            // VAT is written only when VAT is enabled, so with VAT disabled an edited row keeps
            // its earlier VAT flag.
            if (_vatEnabled)
            {
                // ƏDV tabidir?
                mtInvoiceRow.VAT = Convert.ToBoolean(_vat.IsChecked);
            }

            // Əməliyyatın növü (AccDealType)
            var dealTypeStr = _vatEnabled ?
                string.IsNullOrEmpty(_dealType.Code) ? null : InvoiceDealTypesSE.List.Where(item => item.ValueUI == _dealType.Code)
                    .Select(item => item.Value).FirstOrDefault().ToString() :
                string.IsNullOrEmpty(_dealType.Code) ? null : AccDealTypesSE.List.Where(item => item.ValueUI == _dealType.Code)
                    .Select(item => item.Value).FirstOrDefault().ToString();
            // The deal type is looked up by its UI code in the invoice deal-type list when VAT is
            // enabled, otherwise in the accounting deal-type list. An empty code yields null,
            // which leaves the row's existing DealType untouched.
            if (dealTypeStr != null)
                mtInvoiceRow.DealType = dealTypeStr;

            // Tərəfdaş xarakterlidir?
            if (mtInvoiceRow.ItemType == ItemTypesSE.Goods.Value)
                mtInvoiceRow.IsPartySelected = _showPartyColInBill ? (_party.IsChecked ?? false) : false;
            else
                mtInvoiceRow.IsPartySelected = default;

            // Set last, after all other fields, from the row id held by the dialog.
            mtInvoiceRow.RowID = _rowId;
        }
        #endregion

        #region InvoiceRetail
        /// <summary>
        /// Same flow as the invoice path, but storage comes from the document-level storage rather
        /// than the storage editor. Description and discount sum are also gated on the document
        /// type.
        /// </summary>
        private void InnerSaveForInvoiceRetail(MTInvoiceRetailWindow doc, out MTInvoiceRetailWindow.MTInvoiceRetailSpecificationRow mtInvoiceRetailRow, ref int mtListCount)
        {
            if (_mode == DialogWindowMode.NewMode)
            {
                // The row is constructed with the retail document, then added to the retail list.
                mtInvoiceRetailRow = new MTInvoiceRetailWindow.MTInvoiceRetailSpecificationRow(doc);
                _mtInvoiceRetailList.Add(mtInvoiceRetailRow);
                mtListCount = _mtInvoiceRetailList.Count - 1;
            }
            else
                mtInvoiceRetailRow = _mtInvoiceRetailSourceRow; // possible only with materials

            // Anbardan
            mtInvoiceRetailRow.Storage = _docStorage;

            // Kodu
            mtInvoiceRetailRow.ItemCode = _itemCode.Code;

            // The item code must resolve in the material cache; the returned Type and Id are used
            // without a null check.
            var item = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);

            // Novu (ItemType) MaterialCacheRow
            mtInvoiceRetailRow.ItemType = item.Type;

            // (ItemID) MaterialCacheRow
            mtInvoiceRetailRow.ItemID = item.Id;

            // Mal/xidmətin adı
            mtInvoiceRetailRow.ItemName = _itemName.Text;

            // Ölçü vahidinin kodu
            mtInvoiceRetailRow.UnitCode = _unit.Code;
            
            // Unit brief
            mtInvoiceRetailRow.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(_unit.Code, false)?.Brief ?? "";

            // The row description is copied only for invoice or retail-sale document types;
            // otherwise the row keeps its previous description.
            if (_docType == DocumentTypeSE.MTInvoice.Value || _docType == DocumentTypeSE.MTSaleRetail.Value)
                mtInvoiceRetailRow.RowDescription = _rowDesc.Text;

            // Miqdarı
            mtInvoiceRetailRow.Quantity = _quantity.Value;

            // Qiyməti
            mtInvoiceRetailRow.Price = _initPrice.Value;

            // Endirim faizi
            if (_existDiscountPercentControl)
                mtInvoiceRetailRow.Discount = _discountPercent.Value;
            else if (_existDiscountPriceControl)
                mtInvoiceRetailRow.Discount = _docDiscountPercent;

            // Endirimli qiymət
            if (_existDiscountPriceControl)
                mtInvoiceRetailRow.DiscountPrice = _discountPrice.Value;
            else
                mtInvoiceRetailRow.DiscountPrice = mtInvoiceRetailRow.Price;

            // Məbləği
            mtInvoiceRetailRow.Summa = _summa.Value;

            // Endirim məbləği
            if (_docType == DocumentTypeSE.MTBill.Value || _docType == DocumentTypeSE.MTInvoice.Value)
            {
                // Reached only for bill or invoice document types, so for other types
                // DiscountSumma is not recalculated here.
                if (_useDiscount)
                    mtInvoiceRetailRow.DiscountSumma = (mtInvoiceRetailRow.Quantity * mtInvoiceRetailRow.Price - mtInvoiceRetailRow.Summa).RoundAs(2);
                else
                    mtInvoiceRetailRow.DiscountSumma = 0;
            }

            // The fee fields are filled only for goods rows while fees are in use.
            if (_useEnvFees && mtInvoiceRetailRow.ItemType == InvoiceRowTypeSE.Goods.Value)
            {
                // Exgesiya faizi
                mtInvoiceRetailRow.EnvFeePercent = _envFeePercent.Value;

                // Exgesiya məbləği
                mtInvoiceRetailRow.EnvFeeSumma = _envFeeSumma.Value;
            }

            // The VAT flag is updated only while VAT is enabled.
            if (_vatEnabled)
            {
                // ƏDV tabidir?
                mtInvoiceRetailRow.VAT = Convert.ToBoolean(_vat.IsChecked);
            }

            // Əməliyyatın növü (AccDealType)
            var dealTypeStr = _vatEnabled ? 
                string.IsNullOrEmpty(_dealType.Code) ? null : InvoiceDealTypesSE.List.Where(item => item.ValueUI == _dealType.Code)
                    .Select(item => item.Value).FirstOrDefault().ToString() :
                string.IsNullOrEmpty(_dealType.Code) ? null : AccDealTypesSE.List.Where(item => item.ValueUI == _dealType.Code)
                    .Select(item => item.Value).FirstOrDefault().ToString();
            // A null deal type means no code was chosen, so the row's current DealType is kept.
            if (dealTypeStr != null)
                mtInvoiceRetailRow.DealType = dealTypeStr;

            // Tərəfdaş xarakterlidir?
            if (mtInvoiceRetailRow.ItemType == ItemTypesSE.Goods.Value)
                mtInvoiceRetailRow.IsPartySelected = _showPartyColInBill ? (_party.IsChecked ?? false) : false;
            else
                mtInvoiceRetailRow.IsPartySelected = default;

            // Row id is assigned after every other field.
            mtInvoiceRetailRow.RowID = _rowId;
        }
        #endregion

        #region Bill
        /// <summary>
        /// Unlike the invoice paths, no document is passed in, and the new row is created without
        /// one. The bill row also gets a bar code and a marking flag, but no fee or deal-type
        /// fields.
        /// </summary>
        private void InnerSaveForBill(out MTBillWindow.MTBillSpecificationRow mtBillRow, ref int mtListCount)
        {
            if (_mode == DialogWindowMode.NewMode)
            {
                // A parameterless row is created and appended to the bill list.
                mtBillRow = new MTBillWindow.MTBillSpecificationRow();
                _mtBillList.Add(mtBillRow);
                // Count − 1 is the position of the row just appended.
                mtListCount = _mtBillList.Count - 1;
            }
            else
                mtBillRow = _mtBillSourceRow; // possible only with materials

            // Anbardan
            mtBillRow.Storage = _docType == DocumentTypeSE.MTInvoice.Value || (_docType == DocumentTypeSE.MTBill.Value && _showStorageColInBill) ? _storage.Code : _docStorage;

            // Kodu
            mtBillRow.ItemCode = _itemCode.Code;

            // Item type and id come from the material cache entry for the code, which must exist
            // since it is not null-checked.
            var item = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);

            // Novu (ItemType) MaterialCacheRow
            mtBillRow.ItemType = item.Type;

            // (ItemID) MaterialCacheRow
            mtBillRow.ItemID = item.Id;

            // Mal/xidmətin adı
            mtBillRow.ItemName = _itemName.Text;

            // Ölçü vahidinin kodu
            mtBillRow.UnitCode = _unit.Code;
            
            // Unit brief
            mtBillRow.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(_unit.Code, false)?.Brief ?? "";

            // Miqdarı
            mtBillRow.Quantity = _quantity.Value;

            // Qiyməti
            mtBillRow.Price = _initPrice.Value;

            // Endirim faizi
            if (_existDiscountPercentControl)
                mtBillRow.Discount = _discountPercent.Value;
            else if (_existDiscountPriceControl)
                mtBillRow.Discount = _docDiscountPercent;

            // Endirimli qiymət
            if (_existDiscountPriceControl)
                mtBillRow.DiscountPrice = _discountPrice.Value;
            else
                mtBillRow.DiscountPrice = mtBillRow.Price;

            // Məbləği
            mtBillRow.Summa = _summa.Value;

            // Endirim məbləği
            if (_useDiscount)
                mtBillRow.DiscountSumma = (mtBillRow.Quantity * mtBillRow.Price - mtBillRow.Summa).RoundAs(2);
            else
                mtBillRow.DiscountSumma = 0;

            // VAT is copied only while enabled, and here it is followed directly by the party
            // flag, with no deal-type step.
            if (_vatEnabled)
            {
                // ƏDV tabidir?
                mtBillRow.VAT = Convert.ToBoolean(_vat.IsChecked);
            }

            // Tərəfdaş xarakterlidir?
            if (mtBillRow.ItemType == ItemTypesSE.Goods.Value)
                mtBillRow.IsPartySelected = _showPartyColInBill ? (_party.IsChecked ?? false) : false;
            else
                mtBillRow.IsPartySelected = default;

            // The bar code lookup below uses the ItemID and UnitCode already set on the row, so it
            // must follow those assignments.
            mtBillRow.RowID = _rowId;

            // Get item bar code by item code and unit code
            var itemBarCode = TradeSettings.TradeCacheService.Material.GetBarCode(mtBillRow.ItemID, mtBillRow.UnitCode, false);
            // If no bar code exists for this item and unit pair, an empty string is stored rather
            // than null.
            mtBillRow.BarCode = itemBarCode == null ? "" : itemBarCode.BarCode;

            // IsRowMarkable is written only when IsGoodMarkable returns true; otherwise the row
            // keeps its current flag.
            if (MarkingHelpers.IsGoodMarkable(mtBillRow.ItemCode, ParametersExtensions.UseMarking(ParametersService), false, _docDate, out var IsMarkable))
                mtBillRow.IsRowMarkable = IsMarkable;
        }
        #endregion

        #region MoveTransfer
        /// <summary>
        /// The row arrives by ref, but both branches replace it, so the incoming value is not read.
        /// Move rows carry no price, discount, VAT or storage fields.
        /// </summary>
        private void InnerSaveForMTMove(MTMoveWindow doc, ref MTMoveWindow.MTMoveSpecificationRow mtMoveRow, ref int mtListCount)
        {
            if (_mode == DialogWindowMode.NewMode)
            {
                // The new row is bound to the move document and appended to the move list.
                mtMoveRow = new MTMoveWindow.MTMoveSpecificationRow(doc);
                _mtMoveList.Add(mtMoveRow);
                // Reports the appended row's position to the caller.
                mtListCount = _mtMoveList.Count - 1;
            }
            else
                mtMoveRow = _mtMoveSourceRow; // possible only with materials

            // Kodu
            mtMoveRow.MTCode = _itemCode.Code;

            // The code typed in the editor is used only for this lookup; the row's MTCode is then
            // replaced by the cache entry's MTCode.
            var item = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);

            // (ItemID) MaterialCacheRow
            mtMoveRow.MTID = item.Id;

            // (MTCode) MaterialCacheRow
            mtMoveRow.MTCode = item.MTCode;

            // Mal/xidmətin adı
            mtMoveRow.MTName = _itemName.Text;

            // Ölçü vahidinin kodu
            mtMoveRow.UnitCode = _unit.Code;
            
            // Unit brief
            mtMoveRow.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(_unit.Code, false)?.Brief ?? "";

            // The party flag set below ignores item type and the party-column setting used by the
            // invoice and bill paths; a null checkbox state counts as false.
            mtMoveRow.RowDescription = _rowDesc.Text;

            // Miqdarı
            mtMoveRow.Quantity = _quantity.Value;

            // Tərəfdaş xarakterlidir?
            mtMoveRow.IsPartySelected = _party.IsChecked.HasValue && _party.IsChecked.Value;

            // Row id is assigned after the other fields.
            mtMoveRow.RowID = _rowId;
        }
        #endregion

        #region MoveTransferWithConfirmation
        /// <summary>
        /// Mirrors the move path field for field, but works on the confirmation window's row type
        /// and list.
        /// </summary>
        private void InnerSaveForMTMoveWithConfirmation(MTMoveWithConfirmationWindow doc, ref MTMoveWithConfirmationWindow.MTMoveSpecificationRow mtMoveWithConfirmationRow, ref int mtListCount)
        {
            if (_mode == DialogWindowMode.NewMode)
            {
                // The new row is bound to the confirmation document before it is added to its
                // list.
                mtMoveWithConfirmationRow = new MTMoveWithConfirmationWindow.MTMoveSpecificationRow(doc);
                _mtMoveWithConfirmationList.Add(mtMoveWithConfirmationRow);
                // Position of the appended row, reported through mtListCount.
                mtListCount = _mtMoveWithConfirmationList.Count - 1;
            }
            else
                mtMoveWithConfirmationRow = _mtMoveWithConfirmationSourceRow; // possible only with materials

            // Kodu
            mtMoveWithConfirmationRow.MTCode = _itemCode.Code;

            // Looked up with the editor's code; the cache entry supplies MTID and the MTCode that
            // overwrites the editor's value.
            var item = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);

            // (ItemID) MaterialCacheRow
            mtMoveWithConfirmationRow.MTID = item.Id;

            // (MTCode) MaterialCacheRow
            mtMoveWithConfirmationRow.MTCode = item.MTCode;

            // Mal/xidmətin adı
            mtMoveWithConfirmationRow.MTName = _itemName.Text;

            // Ölçü vahidinin kodu
            mtMoveWithConfirmationRow.UnitCode = _unit.Code;
            
            // Unit brief
            mtMoveWithConfirmationRow.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(_unit.Code, false)?.Brief ?? "";

            // The description is copied unconditionally, and the party flag again treats an unset
            // checkbox as false.
            mtMoveWithConfirmationRow.RowDescription = _rowDesc.Text;

            // Miqdarı
            mtMoveWithConfirmationRow.Quantity = _quantity.Value;

            // Tərəfdaş xarakterlidir?
            mtMoveWithConfirmationRow.IsPartySelected = _party.IsChecked.HasValue && _party.IsChecked.Value;

            // Row id is set as the final step.
            mtMoveWithConfirmationRow.RowID = _rowId;
        }
        #endregion

        /// <summary>
        /// Handles the FEFO button by first checking the party box and only then distributing the
        /// current quantity.
        /// </summary>
        private void FEFO_Click(object sender, RoutedEventArgs e)
        {
            _party.IsChecked = true;
            // Receives the quantity editor's value at the moment of the click; later edits to the
            // quantity are not redistributed by this handler.
            DistributeQtyByExpiredDate(_quantity.Value);
        }
    }
}
