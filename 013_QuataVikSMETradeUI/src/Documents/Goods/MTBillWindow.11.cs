/*
 * Handles the two entry actions of the bill window's input box: entering an item code and entering
 * a barcode. Both actions open a modal browser when the box is empty. They then test whether the
 * typed text is a partner or employee card. A card fills buyer data in place of adding goods.
 * Otherwise the item is found in the material cache and added through AddItemToList. When
 * _distributByFEFO is set, its quantity is split over batches by expiry date, and marking codes,
 * discount and totals are then refreshed. Barcode input of 29 or more characters is treated as a
 * DataMatrix marking code and parsed by GetGoodFromScanedMark. Each failure moves focus to the
 * offending editor and throws ASException.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.OtherWindows;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using System.Xml.Schema;
using Button = System.Windows.Controls.Button;
using Clipboard = System.Windows.Clipboard;
using Color = System.Windows.Media.Color;
using ComboBox = System.Windows.Controls.ComboBox;
using ContextMenu = System.Windows.Controls.ContextMenu;
using Control = System.Windows.Controls.Control;
using Keyboard = System.Windows.Input.Keyboard;
using MenuItem = System.Windows.Controls.MenuItem;
using PrintDialog = System.Windows.Controls.PrintDialog;
using SaveFileDialog = Microsoft.Win32.SaveFileDialog;
using TextBox = System.Windows.Controls.TextBox;
using UserControl = System.Windows.Controls.UserControl;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
{
	/// <summary>
	/// Does nothing when the code button is missing or disabled. Empty input opens a goods
	/// availability browser filtered by document date, storage, price list type and retail flag.
	/// Cancelling the browser clears the box and stops; a chosen row supplies the code.
	/// </summary>
	private void On_CodeEnterClick()
	{
		if (_codeEnter == null || !_codeEnter.IsEnabled)
		{
			return;
		}
		_inputValue.DoValidate();
		// Resets the quantity/weight value that the barcode path fills from TryGetItemByBarCode,
		// so it always starts at 1 here.
		_mQty_Weight = 1m;
		bool flag = false;
		string code = _inputValue.Text.Trim();
		MaterialCacheRow item;
		if (string.IsNullOrWhiteSpace(code))
		{
			// The availability filter needs a date, so an invalid or empty date moves focus to the
			// date editor and aborts before the browser opens.
			if (!_date.DoValidate() || !_date.EditValue.HasValue)
			{
				ControlsHelper.SetFocus(_date, selectAll: true);
				throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
			}
			GoodsAvailabilityFilterForInvoices goodsAvailabilityFilterForInvoices = new GoodsAvailabilityFilterForInvoices(_date.EditValue.Value, _storage.Code, _priceListType, _retail, "", "");
			ModalBrowser modalBrowser = new ModalBrowser(goodsAvailabilityFilterForInvoices)
			{
				Owner = this,
				WindowStartupLocation = WindowStartupLocation.CenterOwner
			};
			if (modalBrowser.Show())
			{
				code = goodsAvailabilityFilterForInvoices.ValueMember(modalBrowser.SelectedRowIndex);
				// A code picked in the browser skips the card checks below and goes straight to
				// the material lookup.
				flag = true;
			}
			else
			{
				_inputValue.Text = "";
				_realText = "";
				ControlsHelper.SetFocus(_inputValue, selectAll: true);
				return;
			}
		}
		if (!flag)
		{
			// Cards are recognised one of two ways. The new mode checks the configured prefixes
			// and, optionally, a fixed length. Otherwise MCRInfo's card check is used, with the
			// card number extracted from the text. Either way the box is cleared and no goods row
			// is added. Known cards fill partner, contract and employee data, and unknown ones go
			// to AddNewBuyer.
			if (ParametersExtensions.UsePartnerEmployeeSearchNewMode(QuataVik.SME.Core.UI.Settings.ParametersService))
			{
				if (DocumentHelpers.IsValidPartnerEmployeeCardCode(code, ParametersExtensions.PartnerEmployeeCardCodePrefixes(QuataVik.SME.Core.UI.Settings.ParametersService), ParametersExtensions.UsePartnerCardLenght(QuataVik.SME.Core.UI.Settings.ParametersService), ParametersExtensions.PartnerCardLenght(QuataVik.SME.Core.UI.Settings.ParametersService)))
				{
					_inputValue.Text = "";
					_realText = "";
					_inputValue.Focus();
					if (!DocumentHelpers.GetPartnerEmployeeDataByBarCode(code, out var partnerItem, out var contractRow, out var employeeItem))
					{
						AddNewBuyer(code);
					}
					else
					{
						FillPartnerEmployeeData(partnerItem, contractRow, employeeItem);
					}
					return;
				}
			}
			else if (MCRInfo.GetInstance().IsValidCard(code))
			{
				_inputValue.Text = "";
				_realText = "";
				_inputValue.Focus();
				string code2 = MCRInfo.GetInstance().GetCardNumber(code);
				if (!DocumentHelpers.GetPartnerEmployeeDataByBarCode(code2, out var partnerItem2, out var contractRow2, out var employeeItem2))
				{
					AddNewBuyer(code2);
				}
				else
				{
					FillPartnerEmployeeData(partnerItem2, contractRow2, employeeItem2);
				}
				return;
			}
		}
		// Codes longer than 20 characters are rejected before the cache lookup. For example, a
		// 21-character string throws ErrMTCodeLen formatted with 20 and the code.
		if (code.Length > 20)
		{
			throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.ErrMTCodeLen, 20, code));
		}
		item = TradeSettings.TradeCacheService.Material.GetItem(code);
		if (item == null)
		{
			ControlsHelper.SetFocus(_inputValue, selectAll: true);
			throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.MaterialNotExist, code));
		}
		MTBillSpecificationRow mTBillSpecificationRow = AddItemToList(item, code, barCode: false, decimal.Zero, "");
		// For goods with expiry distribution on, the party selections already stored for this row
		// are removed first. DistributeQtyByExpiredDate then rebuilds them from the row's current
		// quantity, so old and new selections are not both kept.
		if (mTBillSpecificationRow.ItemType == GoodsTypesSE.Good.Value && mTBillSpecificationRow != null && _distributByFEFO)
		{
			((MTInvoiceBase)PO).MTExpDocSelectedPartiesList.RemoveAll((PartyRow x) => x.GridRow == mTBillSpecificationRow.RowID);
			DistributeQtyByExpiredDate(mTBillSpecificationRow.RowID, _storage.Code, item.MTCode, item.Unit, mTBillSpecificationRow.Quantity, item.Unit);
			mTBillSpecificationRow.IsPartySelected = true;
			if (_immediatlyEditRow)
			{
				EditRowWithDialog(true, true, mTBillSpecificationRow);
			}
		}
		// With automatic discount on, the discount is recalculated after every added item.
		if (_paramUseDiscount && _alwaysCalcDiscountAuto)
		{
			On_DiscountClick();
		}
		// Opens the marking window when IsGoodMarkable allows it. The window gets the marking
		// codes of every row in the bill, plus this row's own list and quantity.
		if (_immediatlyOpenMarkingWindow && MarkingHelpers.IsGoodMarkable(mTBillSpecificationRow.ItemCode, _useMarking, mTBillSpecificationRow.MarkingList.Count != 0, _date.EditValue.Value, out var isRowMarkable))
		{
			mTBillSpecificationRow.IsRowMarkable = isRowMarkable;
			List<string> parentMarkingList = _mtBillList.SelectMany((MTBillSpecificationRow row) => row.MarkingList).ToList();
			MarkingSelectWindow markingSelectWindow = new MarkingSelectWindow(this, _readOnlyAfterCheckPrint, mTBillSpecificationRow.IsRowMarkable, mTBillSpecificationRow.ItemCode, mTBillSpecificationRow.ItemName, mTBillSpecificationRow.MarkingList, parentMarkingList, mTBillSpecificationRow.Quantity);
			// Only an accepted, editable result replaces the row's codes; view-only or cancelled
			// results leave them unchanged.
			if (markingSelectWindow.ShowDialog().Value && !markingSelectWindow.IsViewOnlyMode)
			{
				mTBillSpecificationRow.MarkingList.Clear();
				foreach (MarkingSelectWindow.MarkingRow markingRow in markingSelectWindow.MarkingList)
				{
					mTBillSpecificationRow.MarkingList.Add(markingRow.Marking);
				}
				// More codes than units raises the quantity to the code count; for example,
				// quantity 1 with 3 codes becomes 3, and ChangeRowQty recomputes the row. Weight
				// items keep their quantity.
				if (mTBillSpecificationRow.Quantity < (decimal)mTBillSpecificationRow.MarkingList.Count && !(TradeSettings.TradeCacheService.Material.GetItem(mTBillSpecificationRow.ItemCode)?.IsWeight ?? false))
				{
					mTBillSpecificationRow.Quantity = mTBillSpecificationRow.MarkingList.Count;
					ChangeRowQty(mTBillSpecificationRow);
				}
				ChangeMarkingStatus(mTBillSpecificationRow);
			}
			// In this path, totals are recalculated whenever the marking window was shown, even if
			// it was cancelled.
			CalcSummAndSummVAT();
			UpdateChangeOrPaySum();
		}
	}

	/// <summary>
	/// Does nothing when the barcode button is missing or disabled. Unlike the code path, the date
	/// is validated up front for every input.
	/// </summary>
	private void On_BarCodeEnterClick()
	{
		if (_barCodeEnter == null || !_barCodeEnter.IsEnabled)
		{
			return;
		}
		_inputValue.DoValidate();
		_mQty_Weight = 1m;
		// Starts with an empty row so that ChangeMarkingStatus and RowInfoChange at the end get an
		// object even when BarCodeEnterClickOnProperty1 handles the input.
		MTBillSpecificationRow mTBillSpecificationRow = new MTBillSpecificationRow();
		string text = _inputValue.Text.Trim();
		bool flag = false;
		if (!_date.DoValidate() || !_date.EditValue.HasValue)
		{
			ControlsHelper.SetFocus(_date, selectAll: true);
			throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
		}
		// Empty input opens the barcode browser. If the chosen row has no barcode value, its
		// comment member is used as the item code. That item is added directly with the row's
		// QntUnit, and the method returns without card checks, marking or RowInfoChange.
		if (string.IsNullOrWhiteSpace(text))
		{
			MTBarCodes mTBarCodes = new MTBarCodes(false, true, ParametersExtensions.ShowMTInclInPrList(QuataVik.SME.Core.UI.Settings.ParametersService));
			ModalBrowser modalBrowser = new ModalBrowser(mTBarCodes)
			{
				Owner = this,
				WindowStartupLocation = WindowStartupLocation.CenterOwner
			};
			if (modalBrowser.Show())
			{
				text = mTBarCodes.ValueMember(modalBrowser.SelectedRowIndex);
				string text2 = mTBarCodes.CommentMember(modalBrowser.SelectedRowIndex);
				if (string.IsNullOrWhiteSpace(text))
				{
					MaterialCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(text2);
					mTBillSpecificationRow = AddItemToList(item, text2, barCode: false, decimal.Zero, mTBarCodes.Data[modalBrowser.SelectedRowIndex].QntUnit);
					if (mTBillSpecificationRow.ItemType == GoodsTypesSE.Good.Value && mTBillSpecificationRow != null && _distributByFEFO)
					{
						((MTInvoiceBase)PO).MTExpDocSelectedPartiesList.RemoveAll((PartyRow x) => x.GridRow == mTBillSpecificationRow.RowID);
						DistributeQtyByExpiredDate(mTBillSpecificationRow.RowID, _storage.Code, mTBillSpecificationRow.ItemCode, mTBillSpecificationRow.UnitCode, mTBillSpecificationRow.Quantity, item.Unit);
						mTBillSpecificationRow.IsPartySelected = true;
					}
					if (_paramUseDiscount && _alwaysCalcDiscountAuto)
					{
						On_DiscountClick();
					}
					return;
				}
				// A barcode picked from the browser is marked so that the card checks are skipped.
				flag = true;
			}
			else
			{
				_inputValue.Text = "";
				_realText = "";
				ControlsHelper.SetFocus(_inputValue, selectAll: true);
				return;
			}
		}
		if (!flag)
		{
			if (ParametersExtensions.UsePartnerEmployeeSearchNewMode(QuataVik.SME.Core.UI.Settings.ParametersService))
			{
				if (DocumentHelpers.IsValidPartnerEmployeeCardCode(text, ParametersExtensions.PartnerEmployeeCardCodePrefixes(QuataVik.SME.Core.UI.Settings.ParametersService), ParametersExtensions.UsePartnerCardLenght(QuataVik.SME.Core.UI.Settings.ParametersService), ParametersExtensions.PartnerCardLenght(QuataVik.SME.Core.UI.Settings.ParametersService)))
				{
					_inputValue.Text = "";
					_realText = "";
					_inputValue.Focus();
					if (!DocumentHelpers.GetPartnerEmployeeDataByBarCode(text, out var partnerItem, out var contractRow, out var employeeItem))
					{
						AddNewBuyer(text);
					}
					else
					{
						FillPartnerEmployeeData(partnerItem, contractRow, employeeItem);
					}
					return;
				}
			}
			else if (MCRInfo.GetInstance().IsValidCard(text))
			{
				_inputValue.Text = "";
				_realText = "";
				_inputValue.Focus();
				string code = MCRInfo.GetInstance().GetCardNumber(text);
				if (!DocumentHelpers.GetPartnerEmployeeDataByBarCode(code, out var partnerItem2, out var contractRow2, out var employeeItem2))
				{
					AddNewBuyer(code);
				}
				else
				{
					FillPartnerEmployeeData(partnerItem2, contractRow2, employeeItem2);
				}
				return;
			}
		}
		// Input shorter than 29 characters is handled as an ordinary barcode; longer input goes to
		// the DataMatrix branch below.
		if (text.Length < 29)
		{
			// The Property1 search applies only to typed input; a barcode picked in the browser
			// always uses TryGetItemByBarCode.
			if (_searchBarCodeInProperty1 && !flag)
			{
				BarCodeEnterClickOnProperty1(text);
			}
			else
			{
				// TryGetItemByBarCode may rewrite text through ref and sets _mQty_Weight for the
				// row that is added next.
				MaterialCacheRow materialCacheRow = DocumentHelpers.TryGetItemByBarCode(ref text, out _mQty_Weight, out var _, out var _);
				if (materialCacheRow == null)
				{
					ControlsHelper.SetFocus(_inputValue, selectAll: true);
					// A missing barcode starting with "28" or "26" gets its own message. With 13
					// or more characters it reports the five characters after the prefix; for
					// example, "2812345000017" reports "12345". Shorter ones report the
					// 13-character minimum length.
					if (text.Length >= 2 && (text.Substring(0, 2) == "28" || text.Substring(0, 2) == "26"))
					{
						if (text.Length >= 13)
						{
							throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.BarCodeNotExist, text.Substring(2, 5)));
						}
						throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.WrongMinLengthOfBarCode, (short)13, text));
					}
					throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.BarCodeNotExist, text));
				}
				// When marking is on, a marked, non-weight item cannot be added by its plain
				// barcode; the user is asked to scan the DataMatrix instead.
				if (_useMarking && !materialCacheRow.IsWeight && materialCacheRow.CheckMarking)
				{
					throw new ASException(QuataVik.SME.Trade.Common.Resources.ScanDataMatrix);
				}
				mTBillSpecificationRow = AddItemToList(materialCacheRow, text, barCode: true, decimal.Zero, "");
				if (mTBillSpecificationRow.ItemType == GoodsTypesSE.Good.Value && mTBillSpecificationRow != null && _distributByFEFO)
				{
					((MTInvoiceBase)PO).MTExpDocSelectedPartiesList.RemoveAll((PartyRow x) => x.GridRow == mTBillSpecificationRow.RowID);
					DistributeQtyByExpiredDate(mTBillSpecificationRow.RowID, _storage.Code, materialCacheRow.MTCode, mTBillSpecificationRow.UnitCode, mTBillSpecificationRow.Quantity, materialCacheRow.Unit);
					mTBillSpecificationRow.IsPartySelected = true;
					if (_immediatlyEditRow)
					{
						EditRowWithDialog(true, true, mTBillSpecificationRow);
					}
				}
			}
			// Unlike the code path, this also requires _useMarking, and totals are recalculated
			// only when the window result is accepted.
			if (_useMarking && _immediatlyOpenMarkingWindow && MarkingHelpers.IsGoodMarkable(mTBillSpecificationRow.ItemCode, _useMarking, mTBillSpecificationRow.MarkingList.Any(), _date.EditValue.Value, out var isRowMarkable))
			{
				mTBillSpecificationRow.IsRowMarkable = isRowMarkable;
				List<string> parentMarkingList = _mtBillList.SelectMany((MTBillSpecificationRow row) => row.MarkingList).ToList();
				MarkingSelectWindow markingSelectWindow = new MarkingSelectWindow(this, _readOnlyAfterCheckPrint, mTBillSpecificationRow.IsRowMarkable, mTBillSpecificationRow.ItemCode, mTBillSpecificationRow.ItemName, mTBillSpecificationRow.MarkingList, parentMarkingList, mTBillSpecificationRow.Quantity);
				if (markingSelectWindow.ShowDialog().Value && !markingSelectWindow.IsViewOnlyMode)
				{
					mTBillSpecificationRow.MarkingList.Clear();
					foreach (MarkingSelectWindow.MarkingRow markingRow in markingSelectWindow.MarkingList)
					{
						mTBillSpecificationRow.MarkingList.Add(markingRow.Marking);
					}
					if (mTBillSpecificationRow.Quantity < (decimal)mTBillSpecificationRow.MarkingList.Count && !(TradeSettings.TradeCacheService.Material.GetItem(mTBillSpecificationRow.ItemCode)?.IsWeight ?? false))
					{
						mTBillSpecificationRow.Quantity = mTBillSpecificationRow.MarkingList.Count;
						ChangeRowQty(mTBillSpecificationRow);
					}
					CalcSummAndSummVAT();
					UpdateChangeOrPaySum();
				}
			}
			if (_paramUseDiscount && _alwaysCalcDiscountAuto)
			{
				On_DiscountClick();
			}
		}
		else
		{
			// Long input with marking off clears the box and fails.
			if (!_useMarking)
			{
				_inputValue.Text = "";
				_realText = "";
				_inputValue.Focus();
				throw new ASException(QuataVik.SME.Common.Resources.MarkingNotActive);
			}
			string eanBarCode = "";
			// Keeps the raw scanned text, because GetGoodFromScanedMark may clear or replace
			// _inputValue.
			string dataMatrix = _inputValue.Text;
			MaterialCacheRow materialCacheRow2 = GetGoodFromScanedMark(ref eanBarCode, out var skipMarking);
			// skipMarking means the scan matched a code already in the bill and was handled there,
			// so nothing is added.
			if (skipMarking)
			{
				return;
			}
			if (materialCacheRow2 == null)
			{
				_inputValue.Text = "";
				_realText = "";
				ControlsHelper.SetFocus(_inputValue, selectAll: true);
				throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.BarCodesNotExist, eanBarCode));
			}
			// A new row has no codes yet, so the check is made with an empty marking list.
			if (!MarkingHelpers.IsGoodMarkable(materialCacheRow2.MTCode, _useMarking, markingListHasValue: false, _date.EditValue.Value, out var isRowMarkable2))
			{
				throw new ASException(QuataVik.SME.Common.Resources.CPAEmptyOrNotMarkable);
			}
			mTBillSpecificationRow.IsRowMarkable = isRowMarkable2;
			mTBillSpecificationRow = AddItemToList(materialCacheRow2, eanBarCode, barCode: true, decimal.Zero, "");
			if (mTBillSpecificationRow.ItemType == GoodsTypesSE.Good.Value)
			{
				if (_distributByFEFO)
				{
					((MTInvoiceBase)PO).MTExpDocSelectedPartiesList.RemoveAll((PartyRow x) => x.GridRow == mTBillSpecificationRow.RowID);
					DistributeQtyByExpiredDate(mTBillSpecificationRow.RowID, _storage.Code, materialCacheRow2.MTCode, mTBillSpecificationRow.UnitCode, mTBillSpecificationRow.Quantity, materialCacheRow2.Unit);
					mTBillSpecificationRow.IsPartySelected = true;
					if (_immediatlyEditRow)
					{
						EditRowWithDialog(true, true, mTBillSpecificationRow);
					}
				}
				// The scanned DataMatrix is stored on the row only when a non-empty GTIN was
				// extracted and the item is still markable for the document date.
				if (!string.IsNullOrWhiteSpace(eanBarCode) && _useMarking && MarkingHelpers.IsGoodMarkable(mTBillSpecificationRow.ItemCode, _useMarking, mTBillSpecificationRow.MarkingList.Count != 0, _date.EditValue.Value, out isRowMarkable2))
				{
					mTBillSpecificationRow.IsRowMarkable = isRowMarkable2;
					mTBillSpecificationRow.MarkingList.Add(dataMatrix);
				}
			}
			if (_paramUseDiscount && _alwaysCalcDiscountAuto)
			{
				On_DiscountClick();
			}
		}
		// Runs for every path that reaches here, including the Property1 path, where the row is
		// still the empty placeholder.
		ChangeMarkingStatus(mTBillSpecificationRow);
		this.RowInfoChange?.Invoke(mTBillSpecificationRow);
	}

	/// <summary>
	/// Returns null when marking is off. Otherwise it either handles a code that is already
	/// scanned, setting skipMarking and returning null, or validates a new code and returns the
	/// good matched by its GTIN.
	/// </summary>
	private MaterialCacheRow GetGoodFromScanedMark(ref string eanBarCode, out bool skipMarking)
	{
		skipMarking = false;
		if (_useMarking)
		{
			// Encoding.Unicode is little-endian UTF-16, so (bytes[i + 1] << 8) + bytes[i] rebuilds
			// each character's code unit. Any value above 127 is rejected; for example, 'é' gives
			// 0x00E9 = 233 and raises the keyboard-language error.
			byte[] bytes = Encoding.Unicode.GetBytes(_inputValue.Text);
			for (int i = 0; i <= bytes.Length - 1; i += 2)
			{
				if ((bytes[i + 1] << 8) + bytes[i] > 127)
				{
					_inputValue.Text = "";
					_realText = "";
					ControlsHelper.SetFocus(_inputValue, selectAll: true);
					throw new ASException(QuataVik.SME.Common.Resources.KeyboardLanguageForMarkingScanShouldBeEnglish);
				}
			}
			// Scanning a code that some row already holds is treated as a removal request and
			// needs confirmation.
			MTBillSpecificationRow mTBillSpecificationRow = _mtBillList.FirstOrDefault((MTBillSpecificationRow r) => r.MarkingList.Contains(_inputValue.Text));
			if (mTBillSpecificationRow != null)
			{
				ScannerMessageBoxWindow scannerMessageBoxWindow = new ScannerMessageBoxWindow(QuataVik.SME.Trade.Common.Resources.ConfirmDeleteDataMatrix, this);
				if (scannerMessageBoxWindow.ShowDialog().Value)
				{
					mTBillSpecificationRow.MarkingList.Remove(_inputValue.Text);
					// After the code is removed, the quantity drops by one only for a non-deleted,
					// non-gift, non-weight row with quantity of at least 1, and only when row
					// changes are allowed. For example, 2 becomes 1 and ChangeRowQty runs. At 0
					// the row and its party selections are removed, and null is passed on to
					// ChangeMarkingStatus and RowInfoChange.
					if (mTBillSpecificationRow.Quantity >= decimal.One && !mTBillSpecificationRow.IsDeleted && !mTBillSpecificationRow.IsGift && !(TradeSettings.TradeCacheService.Material.GetItem(mTBillSpecificationRow.ItemCode)?.IsWeight ?? false) && _isAllowChangeGoodRowInBill)
					{
						mTBillSpecificationRow.Quantity--;
						if (mTBillSpecificationRow.Quantity == 0m)
						{
							((MTInvoiceBase)PO).MTExpDocSelectedPartiesList.RemoveAll((PartyRow x) => x.GridRow == mTBillSpecificationRow.RowID);
							_mtBillList.Remove(mTBillSpecificationRow);
							mTBillSpecificationRow = null;
						}
						else
						{
							ChangeRowQty(mTBillSpecificationRow);
						}
						CalculateDocumentSumma();
					}
					ChangeMarkingStatus(mTBillSpecificationRow);
					this.RowInfoChange?.Invoke(mTBillSpecificationRow);
				}
				_inputValue.Text = "";
				_realText = "";
				ControlsHelper.SetFocus(_inputValue, selectAll: true);
				// The confirmation window can capture a new scan. If it does, that data is put in
				// the box and processed by a fresh On_BarCodeEnterClick call.
				if (!string.IsNullOrWhiteSpace(scannerMessageBoxWindow.ScannerData))
				{
					_inputValue.Text = scannerMessageBoxWindow.ScannerData;
					On_BarCodeEnterClick();
				}
				skipMarking = true;
				return null;
			}
			// A new code is validated, then its GTIN is returned through eanBarCode. A null result
			// means no good matched, and the caller reports BarCodesNotExist with that GTIN.
			MarkingHelper.ValidateMarkingCode(_inputValue.Text);
			eanBarCode = MarkingHelpers.ExtractGTINFromDataMatrix(_inputValue.Text, out var markedGood);
			return markedGood;
		}
		return null;
	}
}
