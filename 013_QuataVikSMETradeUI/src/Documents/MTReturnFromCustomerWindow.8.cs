/*
 * Builds a customer-return document in this window from an earlier sale document and sets up its
 * print and toolbar behaviour. CreateBasedOnDoc copies the shared header from _baseDocument and
 * applies default storage and cash desk. It then branches on the base document's POType (invoice,
 * bill or retail sale), casts to that type and copies its VAT, deal type and requisites. Each
 * branch calls LoadMTList, which rebuilds _mtRetFromCustList from the base specification. The
 * method then locks the grid to those rows, clears cash-return fields for non-bill sources and
 * recalculates the totals.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Extensions;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Mvvm;
using DevExpress.XtraPrinting;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
	public partial class MTReturnFromCustomerWindow : TradeDocumentWindow<MTReturnFromCustomer>
	{
        private void CreateBasedOnDoc()
        {
            // The return is dated with the current working date, not the base document's date.
            this._date.EditValue = HostingEnvironment.CurrentDate;
            this._comment.EditValue = _baseDocument.Comment;
            // Currency and exchange rate are taken from the base document so the returned sums are
            // in the same currency; the retail branch below may reset the rate.
            this._currCode.Code = _baseDocument.CurrCode;
            this._currExChngRate.Rate = _baseDocument.ExchangeRate.Rate;
            this._currExChngRate.Base = _baseDocument.ExchangeRate.Base;
            this._totalSumma.EditValue = _baseDocument.Summ;
            this._buyerContractContainer.PartnerCode.Code = _baseDocument.PartnerContractGroup.PartnerCode;
            this._buyerContractContainer.Contract.Code = _baseDocument.PartnerContractGroup.ContractCode;
            // Contract currency is set from the document currency only when both partner and
            // contract codes are present.
            if (!string.IsNullOrWhiteSpace(this._buyerContractContainer.PartnerCode.Code) && !string.IsNullOrWhiteSpace(this._buyerContractContainer.Contract.Code))
                this._buyerContractContainer.ContractCurrCode.Code = this._currCode.Code;

            // Runs after the step above, so a partner's default contract currency replaces the
            // currency just set, even when a contract code was copied.
            if (!string.IsNullOrEmpty(this._buyerContractContainer.PartnerCode.Code))
            {
                PartnerCacheRow.ContractRow defaultContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(this._buyerContractContainer.PartnerCode.Code);
                if (defaultContract != null)
                    this._buyerContractContainer.ContractCurrCode.Code = defaultContract.CurrCode;
            }

            // The default storage is applied only when it is found in the storage cache, is not a
            // retail storage and IsStorageAvailable confirms it; otherwise _storage keeps its
            // current value. It must be set before LoadMTList, which uses it for goods rows.
            string code = ParametersExtensions.DefaultStorage(Settings.ParametersService);

            if (!string.IsNullOrWhiteSpace(code))
            {
                StoragesCacheRow? cachedItem = TradeSettings.TradeCacheService.Storage.GetItem(code);

                if (cachedItem != null && !cachedItem.Retail && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(code, -1))
                {
                    this._storage.Code = code;
                }
            }

            // The default cash desk only fills an empty field; a cash desk that is already set is
            // kept.
            if (string.IsNullOrWhiteSpace(this._cashDesk.Code))
                this._cashDesk.Code = ParametersExtensions.DefaultCash(Settings.ParametersService);

            // Only the invoice, bill and retail-sale types are handled; for any other POType just
            // the shared header above is filled before the grid is locked and totals recalculated.
            if (_baseDocument.POType == (short)DocumentTypeSE.MTInvoice)
            {
                MTInvoice baseDoc = (MTInvoice)_baseDocument;

                this._vatType.Code = baseDoc.VATType;

                if (!string.IsNullOrWhiteSpace(baseDoc.DealType))
                {
                    this._dealType.Code = baseDoc.DealType;

                    // VAT types "3" and "4" look up the deal type in AccDealTypesSE, and other VAT
                    // types use InvoiceDealTypesSE. The match is on the trimmed UI text, and the
                    // stored key is the matching item's Value as a string.
                    if (this._vatType.Code == "3" || this._vatType.Code == "4")
                    {
                        this._dealTypeKey = AccDealTypesSE.List.Where(item => item.ValueUI.Trim() == baseDoc.DealType.Trim()).Select(item => item.Value).FirstOrDefault().ToString();
                    }
                    else
                    {
                        this._dealTypeKey = InvoiceDealTypesSE.List.Where(item => item.ValueUI.Trim() == baseDoc.DealType.Trim()).Select(item => item.Value).FirstOrDefault().ToString();

                    }
                }

                this._vatSumma.EditValue = baseDoc.SummVAT;
                this._priceListType.Code = baseDoc.PriceListType;
                this._salesConsultant.Code = baseDoc.SalesConsultant;
                this._baseDocTaxInvoiceSeria.Text = baseDoc.TaxInvoiceSeries;
                this._baseDocTaxInvoiceNumber.Text = baseDoc.TaxInvoiceNumber;
                this._baseDocTaxInvoiceDate.EditValue = baseDoc.InvoiceDate;

                // Rows are loaded after the storage default has been resolved, so goods rows can
                // take the window's storage.
                LoadMTList(baseDoc.MTList);

                this._supplierName.EditValue = baseDoc.SupplierName;
                this._supplierLegalAddress.EditValue = baseDoc.SupplierLegalAddress;
                this._supplierTaxCode.EditValue = baseDoc.SupplierTaxCode;
                this._supplierBusinessAddress.Text = baseDoc.SupplierBusinessAddress;
                this._supplierSettlAcc.Code = baseDoc.SupplierSettlAcc;
                this._supplierMngPost.EditValue = baseDoc.SupplierMngPost;
                this._supplierMngName.Text = baseDoc.SupplierMngName;
                this._supplierChiefAccPost.EditValue = baseDoc.SupplierChiefAccPost;
                this._supplierChiefAccName.Text = baseDoc.SupplierChiefAccName;
                this._buyerName.Text = baseDoc.BuyerName;
                this._buyerLegalAddress.Text = baseDoc.BuyerLegalAddress;
                this._buyerBusinessAddress.Text = baseDoc.BuyerBusinessAddress;
                this._buyerSettlAcc.Code = baseDoc.BuyerSettlAcc;
                this._buyerTaxCode.Text = baseDoc.BuyerTaxCode;
                this._buyerMngPost.EditValue = baseDoc.BuyerMngPost;
                this._buyerMngName.Text = baseDoc.BuyerMngName;
                this._buyerChiefAccPost.EditValue = baseDoc.BuyerChiefAccPost;
                this._buyerChiefAccName.Text = baseDoc.BuyerChiefAccName;
                this._buyerStateRegNum.Text = baseDoc.BuyerStateRegNum;
                this._buyerIDDocType.Code = baseDoc.BuyerIDDocType;
                this._buyerPassport.Text = baseDoc.BuyerPassport;
                this._buyerAdditionalData.Text = baseDoc.BuyerAdditionalData;
                this._buyerShippingMethod.Text = baseDoc.BuyerShippingMethod;
                this._byWhomFio.Text = baseDoc.ByWhomFio;
                this._authorizationNumber.Text = baseDoc.AuthorizationNumber;
                this._authorizationDate.EditValue = baseDoc.AuthorizationDate;
            }
            else if (_baseDocument.POType == (short)DocumentTypeSE.MTBill)
            {
                MTBill baseDoc = (MTBill)_baseDocument;

                // A bill whose prepayment belongs to another partner or contract cannot be
                // returned. The exception aborts the rest of the method, but the header fields set
                // above stay in the window.
                if (!string.IsNullOrWhiteSpace(baseDoc.PrepaymentGroup.PartnerCode) && (baseDoc.PrepaymentGroup.PartnerCode != baseDoc.PartnerContractGroup.PartnerCode || baseDoc.PrepaymentGroup.ContractCode != baseDoc.PartnerContractGroup.ContractCode))
                    throw new ASException(TradeResources.DifferentPrepaymentPartner);

                // Only bill-based returns leave the cash desk editable; the step after the
                // branches locks it for other sources.
                this._cashDesk.IsReadOnly = false;

                this._baseECRByCardSum.Value = baseDoc.SummaPlCard.Value;
                this._baseECRByPrePaymentSum.Value = baseDoc.SummaPrePayment.Value;
                // Cash part of the bill is net of change, with credit and bonus counted as cash.
                // For example, cash 10000, credit 0, bonus 500 and change 1500 give 10000 + 0 +
                // 500 − 1500 = 9000.
                this._baseECRByCashSum.Value = baseDoc.SummaCash.Value + baseDoc.SummaCredit.Value + baseDoc.SummaPayByBonus.Value - baseDoc.SummaChange.Value;
                // Each return-by field is read-only when the bill received nothing by that method,
                // so a refund cannot go back through a method that was not used.
                this._ecrReturnByCardSum.IsReadOnly = (baseDoc.SummaPlCard == decimal.Zero);
                this._ecrReturnByCashSum.IsReadOnly = _baseECRByCashSum.Value == decimal.Zero;
                this._ecrReturnByPrePaymentSum.IsReadOnly = (baseDoc.SummaPrePayment == decimal.Zero);

                // When the bill was paid by cash only (card, credit, bonus and prepayment all
                // zero), the value of _returnECRTotalSum at this point goes to the cash refund.
                // Otherwise the cash refund starts at zero and the user splits it.
                if (baseDoc.SummaPlCard == decimal.Zero && baseDoc.SummaCredit == decimal.Zero && baseDoc.SummaPayByBonus == decimal.Zero && baseDoc.SummaPrePayment == decimal.Zero)
                    this._ecrReturnByCashSum.Value = this._returnECRTotalSum.Value;
                else
                    this._ecrReturnByCashSum.Value = decimal.Zero;

                this._vatType.Code = baseDoc.VATType;
                if (!string.IsNullOrWhiteSpace(baseDoc.DealType))
                {
                    this._dealType.Code = baseDoc.DealType;

                    if (this._vatType.Code == "3" || this._vatType.Code == "4")
                    {
                        this._dealTypeKey = AccDealTypesSE.List.Where(item => item.ValueUI.Trim() == baseDoc.DealType.Trim()).Select(item => item.Value).FirstOrDefault().ToString();
                    }
                    else
                    {
                        this._dealTypeKey = InvoiceDealTypesSE.List.Where(item => item.ValueUI.Trim() == baseDoc.DealType.Trim()).Select(item => item.Value).FirstOrDefault().ToString();
                    }
                }

                LoadMTList(baseDoc.MTList);

                this._salesConsultant.Code = baseDoc.SalesConsultant;
                this._baseECRCheckNum.Text = baseDoc.ECRCheckNum;

                // The bill's rounding amount is kept in _sumFromRound.
                _sumFromRound = baseDoc.SumFromRound;

                // Bills take supplier details from FillSupplierRekvizits instead of copying them,
                // and buyer fields are not copied from the bill.
                FillSupplierRekvizits();
            }
            else if (_baseDocument.POType == (short)DocumentTypeSE.MTSaleRetail)
            {
                // The retail branch does not copy VATType, so the "3"/"4" check below uses
                // whatever _vatType already holds.
                MTInvoiceRetail baseDoc = (MTInvoiceRetail)_baseDocument;

                if (!string.IsNullOrWhiteSpace(baseDoc.DealType))
                {
                    this._dealType.Code = baseDoc.DealType;

                    if (this._vatType.Code == "3" || this._vatType.Code == "4")
                    {
                        this._dealTypeKey = AccDealTypesSE.List.Where(item => item.ValueUI.Trim() == baseDoc.DealType.Trim()).Select(item => item.Value).FirstOrDefault().ToString();
                    }
                    else
                    {
                        this._dealTypeKey = InvoiceDealTypesSE.List.Where(item => item.ValueUI.Trim() == baseDoc.DealType.Trim()).Select(item => item.Value).FirstOrDefault().ToString();
                    }
                }

                this._salesConsultant.Code = baseDoc.SalesConsultant;

                // For AMD the rate is forced to 1/1, replacing the rate copied from the base
                // document.
                if (this._currCode.Code == "AMD")
                {
                    this._currExChngRate.Rate = 1;
                    this._currExChngRate.Base = 1;
                }

                LoadMTList(baseDoc.MTList);

                this._supplierName.EditValue = baseDoc.SupplierName;
                this._supplierLegalAddress.EditValue = baseDoc.SupplierLegalAddress;
                this._supplierTaxCode.EditValue = baseDoc.SupplierTaxCode;
                this._supplierBusinessAddress.Text = baseDoc.SupplierBusinessAddress;
                this._supplierSettlAcc.Code = baseDoc.SupplierSettlAcc;
                this._supplierMngPost.EditValue = baseDoc.SupplierMngPost;
                this._supplierMngName.Text = baseDoc.SupplierMngName;
                this._supplierChiefAccPost.EditValue = baseDoc.SupplierChiefAccPost;
                this._supplierChiefAccName.Text = baseDoc.SupplierChiefAccName;
                this._buyerName.Text = baseDoc.BuyerName;
                this._buyerLegalAddress.Text = baseDoc.BuyerLegalAddress;
                this._buyerBusinessAddress.Text = baseDoc.BuyerBusinessAddress;
                this._buyerSettlAcc.Code = baseDoc.BuyerSettlAcc;
                this._buyerTaxCode.Text = baseDoc.BuyerTaxCode;
                this._buyerMngPost.EditValue = baseDoc.BuyerMngPost;
                this._buyerMngName.Text = baseDoc.BuyerMngName;
                this._buyerChiefAccPost.EditValue = baseDoc.BuyerChiefAccPost;
                this._buyerChiefAccName.Text = baseDoc.BuyerChiefAccName;
                this._buyerStateRegNum.Text = baseDoc.BuyerStateRegNum;
                this._buyerIDDocType.Code = baseDoc.BuyerIDDocType;
                this._buyerPassport.Text = baseDoc.BuyerPassport;
                this._buyerAdditionalData.Text = baseDoc.BuyerAdditionalData;
                this._buyerShippingMethod.Text = baseDoc.BuyerShippingMethod;
                this._byWhomFio.Text = baseDoc.ByWhomFio;
                this._authorizationNumber.Text = baseDoc.AuthorizationNumber;
                this._authorizationDate.EditValue = baseDoc.AuthorizationDate;
            }

            // Whatever the source, item and unit columns are locked and adding or duplicating rows
            // is turned off. The return can therefore only contain lines taken from the base
            // document, with other values still editable.
            this._itemCodeCol.ReadOnly = true;
            this._unitCodeCol.ReadOnly = true;
            this._mtRetFromCustGrid.AllowAdd = false;
            this._mtRetFromCustGrid.AllowDuplicate = false;

            // Non-bill sources get no cash refund. The cash sum is zeroed and the cash desk
            // cleared and locked, which undoes the default cash desk applied earlier.
            if (_baseDocument.POType != (short)DocumentTypeSE.MTBill)
            {
                this._ecrReturnByCashSum.Value = decimal.Zero;
                this._cashDesk.Code = string.Empty;
                this._ecrReturnByCashSum.IsReadOnly = true;
                this._cashDesk.IsReadOnly = true;
            }

            // The grid is refreshed before totals are recalculated so it shows the rebuilt list.
            this._mtRetFromCustGrid.Grid.RefreshData();

            // Totals and VAT are recomputed from the loaded rows, then the total-changed handler
            // runs on the new total.
            CalcSummAndSummVAT();
            TotalSumma_EditValueChanged();
        }

        /// <summary>
        /// Replaces the return rows with copies of the base specification and keeps the base list
        /// in _baseDocList.
        /// </summary>
        private void LoadMTList(List<MTInvoiceBase.MTInvoiceSpecificationRow> mtList)
        {
            _baseDocList = mtList;

            // Clearing first means repeated calls do not stack rows. _maxRowID counts the rows
            // loaded, not the largest RowID: four base rows with one deleted leave it at 3.
            this._mtRetFromCustList.Clear();
            this._maxRowID = 0;

            foreach (MTInvoiceBase.MTInvoiceSpecificationRow mtRow in mtList)
            {
                // Rows marked deleted in the base document are skipped and not counted.
                if (!mtRow.IsDeleted)
                {
                    // Storage is kept only for goods rows. Price takes the base row's
                    // DiscountPrice, while BeginPrice takes its undiscounted Price.
                    MTRetFromCustSpecificationRow newRow = new MTRetFromCustSpecificationRow(this)
                    {
                        ItemType = mtRow.ItemType,

                        Storage = mtRow.ItemType == ItemTypesSE.Goods.Value ? mtRow.Storage : string.Empty,
                        ItemID = mtRow.ItemID,
                        ItemCode = mtRow.ItemCode,
                        ItemName = mtRow.ItemName,
                        FullName = mtRow.FullName,
                        UnitCode = mtRow.UnitCode,
                        UnitBrief = mtRow.UnitBrief,

                        Quantity = mtRow.Quantity,
                        Discount = mtRow.Discount,

                        Price = mtRow.DiscountPrice,
                        Summa = mtRow.Summa,
                        BeginSumma = mtRow.BeginSumma,
                        BeginPrice = mtRow.Price,

                        UsedBonus = mtRow.UsedBonus,
                        AccumulatedBonus = mtRow.AccumulatedBonus,

                        VAT = mtRow.VAT.Value,
                        DealType = mtRow.DealType,
                        RowDescription = mtRow.RowDescription,
                        RowID = mtRow.RowID,
                    };

                    // _bonusUsed only ever becomes true here and is never reset, so a row with
                    // bonuses from any load keeps it set.
                    if (newRow.UsedBonus != decimal.Zero || newRow.AccumulatedBonus != decimal.Zero)
                    {
                        _bonusUsed = true;
                    }

                    // A window storage, when set, replaces the base row's storage for rows whose
                    // ItemType equals GoodsTypesSE.Good.
                    if (!string.IsNullOrEmpty(this._storage.Code) && newRow.ItemType == GoodsTypesSE.Good.Value)
                    {
                        newRow.Storage = this._storage.Code;
                    }

                    this._mtRetFromCustList.Add(newRow);
                    ++this._maxRowID;
                }
            }
        }
        /// <summary>
        /// Printing is always offered for this document type.
        /// </summary>
        protected override bool AllowPrint()
        {
            return true;
        }

        /// <summary>
        /// Printing is also allowed while the document is new.
        /// </summary>
        protected override bool AllowPrintOnNew()
        {
            return true;
        }

        /// <summary>
        /// The base items are added first, then jump-to, print-label and journals buttons in that
        /// order, each converted for the toolbar with its icon.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();
            this.Ribbon.ToolbarItemLinks.Add(this._barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
            this.Ribbon.ToolbarItemLinks.Add(this._barButtonPrintLabel.ConvertForToolbar("t_action_16.svg"));       
            this.Ribbon.ToolbarItemLinks.Add(this._barSubItemJournals.ConvertForToolbar("t_report_16.svg"));
        }
    }
}
