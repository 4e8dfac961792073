/*
 * Fills, resets, loads and locks the controls of the customer-return document window.
 * LoadDataToControls finds the base document from PO.BaseISN, copies every stored specification
 * row into the grid list and works out the ECR return total. It then locks or unlocks the
 * cash-desk, acquiring and payment-split fields according to the base document's type. OnNew fills
 * defaults for a fresh document and uses _baseISN and _baseDocument, which loading sets, to pick
 * the cash desk and split the return sum between cash and card. OnNewAfterSave clears the
 * per-document state before the next entry, and the grid layout is saved to and restored from the
 * same registry key as the window settings.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using DevExpress.Xpf.Layout.Core;
using DevExpress.Xpf.Docking;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Parameters;
using Microsoft.Win32;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.Themes;
using QuataVik.SME.Trade.Common.SmartEnums;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
	public partial class MTReturnFromCustomerWindow : TradeDocumentWindow<MTReturnFromCustomer>
	{
		#region Methods

		/// <summary>
		/// Copies the company's own details from the parameters service into the supplier fields.
		/// The business address is written only when empty, so a value already present is kept; the
		/// settlement account comes from the bank-account cache default.
		/// </summary>
		private void FillSupplierRekvizits()
		{
			_supplierName.Text = TradeSettings.ParametersService.CompanyName();
			_supplierLegalAddress.Text = TradeSettings.ParametersService.CompanyAddress();
			if (string.IsNullOrWhiteSpace(_supplierBusinessAddress.Text))
			{
				_supplierBusinessAddress.Text = TradeSettings.ParametersService.CompanyBusinessAddress();
			}
			_supplierSettlAcc.Code = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount(true);
			_supplierTaxCode.Text = TradeSettings.ParametersService.TaxCode();
			_supplierMngPost.EditValue = TradeSettings.ParametersService.ManagerPost();
			_supplierMngName.EditValue = TradeSettings.ParametersService.ManagerName();
			_supplierChiefAccPost.EditValue = TradeSettings.ParametersService.ChiefAccountantPost();
			_supplierChiefAccName.EditValue = TradeSettings.ParametersService.ChiefAccountantName();
		}

		protected override void OnNew()
		{
			base.OnNew();
			_date.EditValue = Settings.HostingEnvironment.CurrentDate;
			_owner.Code = TradeSettings.LoginService.UserName;
			CashDesk_EditValueForLoad();

			// The default cash desk is used only when the document has no base, or its base is a
			// bill.
			if (string.IsNullOrWhiteSpace(_cashDesk.Code))
			{
				if (_baseISN == Guid.Empty || _baseDocument.POType == DocumentTypeSE.MTBill.Value)
				{
					_cashDesk.Code = TradeSettings.ParametersService.DefaultCash();
				}
			}
			// The default storage is applied only if it is found in the storage cache and the
			// server reports it available; otherwise the field stays empty.
			if (string.IsNullOrWhiteSpace(_storage.Code))
			{
				string defValue = TradeSettings.ParametersService.DefaultStorage();
				if (!string.IsNullOrWhiteSpace(defValue))
				{
					StoragesCacheRow storage = TradeSettings.TradeCacheService.Storage.GetItem(defValue, false);
					if (storage != null)
					{
						if (TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(defValue))
						{
							_storage.Code = defValue;
						}
					}
				}
			}

			// Defaults below are skipped in view mode, so opening a document read-only changes
			// none of its values.
			if (_viewMode != Core.UI.Enums.WindowViewMode.View)
			{
				_sumFromRound = 0;
				_chief.EditValue = TradeSettings.ParametersService.ChiefAccountantName();
				if (_baseISN == Guid.Empty)
				{
					string buyerCode = TradeSettings.ParametersService.DefaultCustomer();
					// The default customer is set only when no partner is chosen yet and the
					// cached partner is marked as a customer.
					if (!String.IsNullOrWhiteSpace(buyerCode) && string.IsNullOrWhiteSpace(PO.PartnerContractGroup.PartnerCode))
					{
						PartnerCacheRow buyer = TradeSettings.TradeCacheService.Partner.GetItem(buyerCode, false);
						if (buyer != null && buyer.Customer)
						{
							_buyerContractContainer.PartnerCode.Code = buyerCode;
						}
					}
					_salesConsultant.Code = TradeSettings.ParametersService.DefaultSalesConsultant();
					_priceListType.Code = TradeSettings.ParametersService.DefaultSalePrice();

					// Supplier details are filled only while the grid has no rows.
					if (_mtRetFromCustList.Count == 0)
					{
						FillSupplierRekvizits();
					}
				}
				// The default deal type is applied when the company VAT type and the document VAT
				// type fall on the same side of their lists. For example, company "1" with
				// document "5" gives true == true and applies it; company "1" with document "3"
				// gives true == false and does not.
				if ((TradeSettings.ParametersService.VATType().InList("1", "2")
					== _vatType.Code.InList("1", "2", "5"))
					)
				{
					_dealType.Code = TradeSettings.ParametersService.DealType();
				}
			}
			if (_baseDocument != null && _baseDocument.POType == DocumentTypeSE.MTBill.Value)
			{
				MTBill mtBillDoc = (MTBill)(object)_baseDocument;

				// If the base bill was paid only in cash (card, credit, bonus and prepayment all
				// zero), the whole return total goes to cash. If it was paid only by card, the
				// total goes to card. For a mixed payment, neither field is prefilled.
				if (mtBillDoc.SummaPlCard == 0
						&& mtBillDoc.SummaCredit == 0
						&& mtBillDoc.SummaPayByBonus == 0
						&& mtBillDoc.SummaPrePayment == 0)
				{
					_ecrReturnByCashSum.Value = _returnECRTotalSum.Value;
				}
				else if (mtBillDoc.SummaCash == 0
						&& mtBillDoc.SummaCredit == 0
						&& mtBillDoc.SummaPayByBonus == 0
						&& mtBillDoc.SummaPrePayment == 0)
				{
					_ecrReturnByCardSum.Value = _returnECRTotalSum.Value;
				}
				// The acquiring bank partner and contract are copied from the bill whenever any
				// card amount was paid, mixed payments included.
				if (mtBillDoc.SummaPlCard != 0)
				{
					_bankAcquiringContainer.PartnerCode.Code = mtBillDoc.BankAcquiring.PartnerCode;
					_bankAcquiringContainer.Contract.Code = mtBillDoc.BankAcquiring.ContractCode;
				}
			}
			else if (_baseDocument == null && !String.IsNullOrWhiteSpace(_cashDesk.Code))
			{
				// With no base document and a cash desk set, the whole return is prefilled as
				// cash.
				_ecrReturnByCashSum.Value = _returnECRTotalSum.Value;
			}
			if (!TradeSettings.ParametersService.ShowGoodsCostInReportsAndDocs())
			{
				// Cost columns are hidden and also removed from the column chooser, so the user
				// cannot bring them back.
				_costPriceCol.Visible = false;
				_costPriceCol.ShowInColumnChooser = false;
				_costPriceVATCol.Visible = false;
				_costPriceVATCol.ShowInColumnChooser = false;
				_currCostPriceCol.Visible = false;
				_currCostPriceCol.ShowInColumnChooser = false;
			}

		}

		protected override void OnNewAfterSave()
		{
			base.OnNewAfterSave();
			// Rows and the row-ID counter are reset so the next document starts numbering afresh.
			_mtRetFromCustList.Clear();
			_maxRowID = 0;

			_sumFromRound = 0;

			_baseISN = Guid.Empty;
			_baseECRCheckNum.Text = "";
			_ecrCheckNum.Text = "";
			_returnECRCheckNum.Text = "";
			// Unlike OnNew, the cash desk is set to the default here whatever the base was,
			// because the base link has just been cleared.
			_cashDesk.Code = TradeSettings.ParametersService.DefaultCash();
			_baseECRByCardSum.Value = 0;
			_baseECRByCashSum.Value = 0;
			_baseECRByPrePaymentSum.Value = 0;
			_ecrReturnByCardSum.Value = 0;
			_ecrReturnByPrePaymentSum.Value = 0;

			// Totals are recalculated after the grid is emptied, so the sum fields reflect the
			// empty document.
			CalcSummAndSummVAT();
			_owner.Code = TradeSettings.LoginService.UserName;
		}

		protected override void OnEdit()
		{
			base.OnEdit();
			_setFocusOnActivation = _docNum;
			// Recomputes the partner's debt remainder when editing starts.
			_buyerContractContainer.CalculatePartDebtRem(false);
		}

		protected override void StoreSettings(RegistryKey rk)
		{
			base.StoreSettings(rk);
			// The grid layout is stored after the base window settings, under the same registry
			// key.
			_mtRetFromCustGrid.StoreSettings(rk);
		}
		protected override void RestoreSettings(double defaultWidth, double defaultHeight, RegistryKey rk)
		{
			base.RestoreSettings(defaultWidth, defaultHeight, rk);
			_mtRetFromCustGrid.RestoreSettings(rk);
		}

		protected override void LoadDataToControls()
		{
			base.LoadDataToControls();

			_baseISN = PO.BaseISN;
			if (_baseISN == Guid.Empty)
			{
				_baseDocument = null;
			}
			else
			{
				// The base document is loaded by its ISN and treated as a trade document for the
				// type checks below.
				_baseDocument = (TradeDocument)(object)Settings.DocumentService.Load(_baseISN, true, false);
			}
			_baseDocumentControl.Text = Helpers.DocumentHelpers.GetDocumentDescription(_baseDocument);

			if (IsOfflineDoc == false)
			{
				_buyerContractContainer.ValueChangedForLoadDoc();
			}

			_mtRetFromCustList.Clear();
			// Each stored row becomes a grid row bound to this window. _bonusUsed is only ever set
			// to true in this loop, when any row carries accumulated or used bonus.
			foreach (MTReturnFromCustomerBase.MTRetFromCustSpecificationRow rowXML in PO.MTList)
			{
				if (rowXML.AccumulatedBonus != 0 || rowXML.UsedBonus != 0)
					_bonusUsed = true;

				MTRetFromCustSpecificationRow itemGrid = new MTRetFromCustSpecificationRow(this);

				itemGrid.ItemType = rowXML.ItemType;
				itemGrid.Storage = rowXML.Storage;
				itemGrid.ItemID = rowXML.ItemID.Value;
				itemGrid.ItemCode = rowXML.ItemCode;
				itemGrid.ItemName = rowXML.ItemName;
				itemGrid.UnitCode = rowXML.UnitCode;
				itemGrid.UnitBrief = rowXML.UnitBrief;
				itemGrid.RowNum = rowXML.RowNum.Value;
				itemGrid.RowID = rowXML.RowID.Value;
				itemGrid.Quantity = rowXML.Quantity.Value;
				itemGrid.Price = rowXML.Price.Value;
				itemGrid.Discount = rowXML.Discount.Value;

				itemGrid.DiscountPrice = rowXML.DiscountPrice.Value;
				itemGrid.Summa = rowXML.Summa.Value;
				itemGrid.DiscountSumma = rowXML.DiscountSumma.Value;

				itemGrid.BeginSumma = rowXML.BeginSumma.Value;
				itemGrid.BeginPrice = rowXML.BeginPrice.Value;

				itemGrid.CostPrice = rowXML.CostPrice.Value;
				itemGrid.CostPriceVAT = rowXML.CostPriceVAT.Value;
				itemGrid.CurrCostPrice = rowXML.CurrCostPrice.Value;

				itemGrid.VAT = rowXML.VAT.Value;
				itemGrid.DealType = rowXML.DealType;

				itemGrid.BaseRowID = rowXML.BaseRowID.Value;
				itemGrid.RowDescription = rowXML.RowDescription;

				itemGrid.UsedBonus = rowXML.UsedBonus.Value;
				itemGrid.AccumulatedBonus = rowXML.AccumulatedBonus.Value;
				itemGrid.UseLife = rowXML.UseLife;
				itemGrid.Country = rowXML.Country;
				itemGrid.Producer = rowXML.Producer;
				itemGrid.ProducerCaption = rowXML.ProducerCaption;
				itemGrid.Property1 = rowXML.Property1;
				itemGrid.Property1Caption = rowXML.Property1Caption;
				itemGrid.Property2 = rowXML.Property2;
				itemGrid.Property2Caption = rowXML.Property2Caption;
				itemGrid.Deleted = rowXML.IsDeleted.Value;
				itemGrid.IsGift = rowXML.IsGift.Value;
				itemGrid.IsStorageRequired = rowXML.IsStorageRequired.Value;
				itemGrid.PartyBase = rowXML.PartyBase;

				// PartyRow is narrowed to a 16-bit integer for the grid row.
				itemGrid.PartyRow = Convert.ToInt16(rowXML.PartyRow);
				itemGrid.IsPartySelected = rowXML.IsPartySelected;

				_mtRetFromCustList.Add(itemGrid);
			}
			// The list is bound only after it is fully filled.
			_mtRetFromCustGrid.ItemsSource = _mtRetFromCustList;

			_maxRowID = PO.MaxRowID;

			// For AMD, the ECR return total equals the document total. For other currencies it is
			// converted with the document's exchange rate and rounded to 2 decimals. When the rate
			// base is 0, the total is left as it was.
			if (_currCode.Code == "AMD")
			{
				_returnECRTotalSum.Value = _totalSumma.Value;
			}
			else if (_currExChngRate.Base != 0)
			{
				ExchangeRate exchangeRate = new ExchangeRate();
				exchangeRate.Rate = _currExChngRate.Rate;
				exchangeRate.Base = _currExChngRate.Base;
				_returnECRTotalSum.Value = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(_totalSumma.Value, exchangeRate, true, 2);
			}

			// Rows are built from the base document only for an unsaved document that has a base
			// and is not opened in view mode.
			if (_baseISN != System.Guid.Empty && !PO.StoredInDb
				&& _viewMode != Core.UI.Enums.WindowViewMode.View)
			{
				CreateBasedOnDoc();
			}

			if (_baseDocument != null)
			{
				// An invoice or retail-sale base is not returned through the cash desk or card
				// acquiring, so those fields are cleared and locked.
				if (_baseDocument.POType == DocumentTypeSE.MTInvoice.Value
					|| _baseDocument.POType == DocumentTypeSE.MTSaleRetail.Value)
				{
					MTInvoiceBase mtInvoiceDoc = (MTInvoiceBase)(object)_baseDocument;
					_baseDocList = mtInvoiceDoc.MTList;

					_cashDesk.Code = string.Empty;
					_ecrReturnByCashSum.Value = 0;
					_cashDesk.IsReadOnly = true;
					_ecrReturnByCashSum.IsReadOnly = true;

					_bankAcquiringContainer.PartnerCode.Code = string.Empty;
					_bankAcquiringContainer.PartnerCode.IsReadOnly = true;
					_bankAcquiringContainer.Contract.Code = string.Empty;
					_bankAcquiringContainer.Contract.IsReadOnly = true;
				}
				else if (_baseDocument.POType == DocumentTypeSE.MTBill.Value)
				{
					MTBill mtBillDoc = (MTBill)(object)_baseDocument;
					_baseDocList = mtBillDoc.MTList;

					// The cash desk stays editable only until a return ECR check number exists.
					if (String.IsNullOrWhiteSpace(_returnECRCheckNum.Text))
					{
						_cashDesk.IsReadOnly = false;
					}

					// A base bill paid partly through an ECR prepayment check stops loading with
					// an exception.
					if (!String.IsNullOrWhiteSpace(mtBillDoc.PrePaymentECRCheckNum))
					{
						throw new ASException(TradeResources.ReturnToSupplierNotAllowedWithBonusAccumulation);
					}

					_baseECRByCardSum.Value = mtBillDoc.SummaPlCard.Value;
					_baseECRByPrePaymentSum.Value = mtBillDoc.SummaPrePayment.Value;
					// Cash paid in the base bill counts cash, credit and bonus, less the change
					// given. For example, 5000 + 0 + 200 − 1000 = 4200.
					_baseECRByCashSum.Value = mtBillDoc.SummaCash.Value + mtBillDoc.SummaCredit.Value + mtBillDoc.SummaPayByBonus.Value - mtBillDoc.SummaChange.Value;

					// Each return amount field is locked when the base bill paid nothing by that
					// method.
					_ecrReturnByCardSum.IsReadOnly = mtBillDoc.SummaPlCard == 0;
					_ecrReturnByCashSum.IsReadOnly = _baseECRByCashSum.Value == 0;
					_ecrReturnByPrePaymentSum.IsReadOnly = mtBillDoc.SummaPrePayment.Value == 0;

					_bankAcquiringContainer.PartnerCode.Code = mtBillDoc.BankAcquiring.PartnerCode;
					_bankAcquiringContainer.Contract.Code = mtBillDoc.BankAcquiring.ContractCode;
					_bankAcquiringContainer.PartnerCode.IsReadOnly = false;
					_bankAcquiringContainer.Contract.IsReadOnly = false;
				}
			}
			else
			{
				// With no base document, only the cash desk is editable, and acquiring is cleared
				// and locked.
				_cashDesk.IsReadOnly = false;
				_bankAcquiringContainer.PartnerCode.Code = string.Empty;
				_bankAcquiringContainer.PartnerCode.IsReadOnly = true;
				_bankAcquiringContainer.Contract.Code = string.Empty;
				_bankAcquiringContainer.Contract.IsReadOnly = true;
			}

			// Currency handling runs before VAT type handling; the deal-type key is then taken
			// from the smart-enum row matching the current code and left unchanged when no row
			// matches.
			CurrCodeChanged(false);

			VATType_EditValueChangedForLoad();
			SmartEnumDataProvider.DataRow dt = (SmartEnumDataProvider.DataRow)_dealType.DataView.GetRowByValue(_dealType.Code);
			if (dt != null)
			{
				_dealTypeKey = dt.Code;
			}

			if (IsOfflineDoc == false)
			{
				_buyerContractContainer.ValueChangedForLoadDoc();
			}
			if (IsOfflineDoc == false)
			{
				// Partial payment sums are calculated only for online documents.
				CalculatePartSumma();
			}

			BindPartnerDataViews(null);
			// The jump-to button opens a list filtered to this document's type, with a date range
			// of its own date at both ends, and with this document selected.
			_barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
			{
				new PropertyWithValue("DocTypeParam",PO.POType.ToString()),
				new PropertyWithValue("StartDate",PO.DocDate.ToString()),
				new PropertyWithValue("EndDate",PO.DocDate.ToString()),
				new PropertyWithValue("SelectedRowDocISN",PO.ISN.ToString()),
			};
		}

		protected override void SetControlsReadonly()
		{
			base.SetControlsReadonly();

			// Computed totals, supplier details and ECR check and base-payment fields are
			// read-only in every mode.
			_vatSumma.IsReadOnly = true;

			_totalSumma.IsReadOnly = true;

			_supplierName.IsReadOnly = true;
			_supplierLegalAddress.IsReadOnly = true;
			_supplierTaxCode.IsReadOnly = true;

			_cashierShift.IsReadOnly = true;
			_baseECRCheckNum.IsReadOnly = true;
			_returnECRCheckNum.IsReadOnly = true;
			_ecrCheckNum.IsReadOnly = true;
			_baseECRByCashSum.IsReadOnly = true;
			_baseECRByCardSum.IsReadOnly = true;
			_baseECRByPrePaymentSum.IsReadOnly = true;

			_returnECRTotalSum.IsReadOnly = true;
			if (_viewMode == Core.UI.Enums.WindowViewMode.View)
			{
				SetControlsDisabledAndReadOnly();

				if (IsOfflineDoc == false)
				{
					// In view mode, the print-check button is enabled only for an online document
					// whose base is a bill and which has no return check number yet.
					_printECRCheck.IsEnabled = string.IsNullOrWhiteSpace(_returnECRCheckNum.Text) && _baseDocument?.POType == DocumentTypeSE.MTBill.Value;
				}
			}
			else
			{
				// In edit or new mode, read-only rules for online documents are applied instead of
				// disabling everything.
				SetOnlineModeDocReadOnlyControls();
			}
		}

		#endregion
	}
}
