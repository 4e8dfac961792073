/*
 * Builds goods-receipt documents in bulk from the received tax invoices selected in the current
 * journal view. GroupCreateNewMTIncomes asks the user for a storage and a VAT-in-cost flag. For
 * each selected row it loads the invoice, fills a new MTIncome or MTIncomeRetail header, and
 * passes every specification row to AddMTIncomeGridRow, which appends converted rows and
 * accumulates the VAT and total sums through ref parameters. Documents that end up with rows are
 * stored and the matching number parameter is moved on; the view is then refreshed and a count
 * shown.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Ribbon;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.Helpers
{
    public partial class InitContextFunctionsHelper
    {
        public static void GroupCreateNewMTIncomes(DocumentTypeSE docType)
        {
            var dlg = new DialogWindow(null)
            {
                Caption = docType == DocumentTypeSE.MTIncomeRetail ? Trade.Common.Resources.DocMTIncomeRetail : SME.Common.Resources.DocMTIncome,
                Name = "StorageDlg"
            };
            // The Storages argument depends on the document type: null for retail receipts, false
            // otherwise. The chosen code is read after the dialog closes and applied to every
            // created document.
            var storageCtrl = dlg.AddDropDownControl("Storage", SME.Common.Resources.Storage, new Storages(docType == DocumentTypeSE.MTIncomeRetail ? null : false),
                true, false, false, true, -1, false,
                "");
            var includeVATInCostCtrl = dlg.AddBooleanControl("IncludeVATInCost", Trade.Common.Resources.IncludeVATInCost);
            includeVATInCostCtrl.IsChecked = Settings.ParametersService.IncludeVATInCost();
            var createdMTIncomeIDs = new List<Guid>();
            bool? dlgResult = dlg.ShowDialog();
            // Nothing is loaded or created unless the dialog is confirmed.
            if (dlgResult.Value)
            {
                foreach (DocumentsJournalDataProvider.DataRow row in Settings.HostingEnvironment.CurrentViewPanel
                    .GetSelectedRows<DocumentsJournalDataProvider.DataRow>())
                {
                    // Each selected journal row is cast to ReceivedTaxInvoice once loaded, so the
                    // selection is expected to hold only received tax invoices.
                    var baseReceivedTaxInvoice =
                        (ReceivedTaxInvoice)Settings.DocumentService.Load(row.ISN, row.DocType, false, false);
                    // True when the invoice Type equals 3. It is passed as the excise flag, so
                    // excise amounts are added to each row's price and sum.
                    var isAmendagir = baseReceivedTaxInvoice.Type == Convert.ToInt16("3");
                    // These totals are declared inside the loop, so they restart at zero for each
                    // invoice.
                    decimal vatTotal = 0.00m;
                    decimal summaTotal = 0.00m;
                    var newMTIncome = (docType == DocumentTypeSE.MTIncomeRetail
                        ? Settings.DocumentService.Create<MTIncomeRetail>((short)DocumentTypeSE.MTIncomeRetail)
                        : (MTIncomeBase)Settings.DocumentService.Create<MTIncome>((short)DocumentTypeSE.MTIncome));
                    newMTIncome.BaseISN = baseReceivedTaxInvoice.ISN;
                    newMTIncome.DocDate = baseReceivedTaxInvoice.DocDate;
                    newMTIncome.Storage = storageCtrl.Code;
                    newMTIncome.CurrCode = "AMD";
                    // Takes the first supplier partner whose tax code matches the invoice's
                    // supplier TIN. If none matches, the partner and contract stay unset and -1 is
                    // passed on, which turns off the partner unit-coefficient lookup.
                    var partner = TradeSettings.TradeCacheService.Partner.GetList()
                        .FirstOrDefault(p => p.TaxCode == baseReceivedTaxInvoice.SupplierTIN && p.Supplier);
                    if (partner != null)
                    {
                        newMTIncome.PartnerContractGroup.PartnerCode = partner.PartCode;
                        var partContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partner);
                        newMTIncome.PartnerContractGroup.ContractCode = partContract?.Contract;
                    }

                    newMTIncome.ExportedType = TaxInvoicesWriteTypesSE.TaxInvExportFormElectronic;
            
                    newMTIncome.InvoiceNumber = baseReceivedTaxInvoice.Series + baseReceivedTaxInvoice.TaxNumber;
                    newMTIncome.InvoiceDate = baseReceivedTaxInvoice.InvoiceDate;
                    // Series "Բ" or "B" forces a without-VAT cost type unless the document already
                    // has a without-VAT or zero-VAT type. Any other series forces CostWithVAT
                    // unless a with-VAT type is already set.
                    if (baseReceivedTaxInvoice.Series.InList("Բ","B"))
                    {
                        if (!newMTIncome.VATType.InList(VatTypesSE.CostWithoutVAT, VatTypesSE.CostZeroVAT))
                            newMTIncome.VATType = VatTypesSE.CostWithoutVAT;
                    }
                    else if (!newMTIncome.VATType.InList(VatTypesSE.CostWithVAT, VatTypesSE.CostWithInVAT))
                        newMTIncome.VATType = VatTypesSE.CostWithVAT;

                    // VAT goes into cost only when the box was ticked and the VAT type chosen
                    // above is one of the with-VAT types.
                    newMTIncome.IncludeVATInCost = includeVATInCostCtrl.IsChecked.Value && newMTIncome.VATType.InList(VatTypesSE.CostWithVAT,VatTypesSE.CostWithInVAT);
                    
                    newMTIncome.Trust = baseReceivedTaxInvoice.MediatorLicenseNumber;
                    
                    newMTIncome.BaseISN = baseReceivedTaxInvoice.ISN;
                    newMTIncome.Comment = baseReceivedTaxInvoice.AdditionalInfo;
                    // Retail and regular receipts take their numbers from separate parameters. The
                    // parameter moves on only after a store, so an invoice that yields no rows
                    // uses no number.
                    if (docType == DocumentTypeSE.MTIncomeRetail)
                        newMTIncome.DocNum = Settings.ParametersService.MTIncomeRetailNumber();
                    else
                        newMTIncome.DocNum = Settings.ParametersService.MTIncomeNumber();
                    newMTIncome.Chief = Settings.ParametersService.ChiefAccountantName();
                    newMTIncome.MTList.Clear();
                    foreach (TaxDocument.SpecificationRow item in baseReceivedTaxInvoice.Items)
                    {
                        AddMTIncomeGridRow(newMTIncome.MTList, item, newMTIncome.VATType, ref vatTotal, ref summaTotal, isAmendagir,
                            docType == DocumentTypeSE.MTIncomeRetail, partner?.Id ?? -1);
                    }

                    // RowIDs are assigned 0 to count-1 by AddMTIncomeGridRow, so MaxRowID equals
                    // the row count.
                    newMTIncome.MaxRowID = newMTIncome.MTList.Count;
                    newMTIncome.SummVAT = vatTotal;
                    newMTIncome.Summ = summaTotal;
                    newMTIncome.OwnerID = Settings.LoginService.UserId;
                    newMTIncome.Owner = Settings.LoginService.UserName;
                    // Invoices with no convertible goods rows are skipped without being stored.
                    if (newMTIncome.MTList.Count !=0)
                    {
                        Settings.DocumentService.Store(newMTIncome, new StoreRequest());
                    
                        // The list collects source invoice ISNs, which are passed to the view's
                        // Update and counted in the message.
                        createdMTIncomeIDs.Add(row.ISN);
                        var nextDocNum = newMTIncome.DocNum.NextDocNum(12);
                        if (docType == DocumentTypeSE.MTIncomeRetail)
                            Settings.ParametersService.MTIncomeRetailNumber_set(nextDocNum);
                        else
                            Settings.ParametersService.MTIncomeNumber_set(nextDocNum);
                    }
                }

                Settings.HostingEnvironment.CurrentViewPanel.Update(createdMTIncomeIDs.Cast<object>().ToList());
                MessageBox.Show(string.Format(Trade.Common.Resources.CreatedDocCount, createdMTIncomeIDs.Count));
            }
        }

        /// <summary>
        /// Converts only rows with a non-blank item code and Goods type. Any other row is ignored
        /// entirely, and its sums do not reach the totals either.
        /// </summary>
        private static void AddMTIncomeGridRow(List<MTIncomeBase.MTIncomeSpecificationRow> destList,
            TaxDocument.SpecificationRow sourceRow, string vatType,
            ref decimal summaVAT, ref decimal totalSumma, bool excise = false, bool isRetailDoc = false, int partnerId = -1)
        {
            var destRow = new MTIncomeBase.MTIncomeSpecificationRow();
            if (!string.IsNullOrWhiteSpace(sourceRow.ItemCode) &&
                sourceRow.ItemType == InvoiceRowTypeSE.Goods)
            {
                destRow.MTCode = sourceRow.ItemCode;
                // Truncates rather than rounds to three decimals, so 2.34567 becomes 2.345.
                destRow.Quantity = Math.Truncate(sourceRow.Quantity * 1000) / 1000;
                // With CostWithInVAT the row sum includes VAT (TotalSum); for other VAT types it
                // is the net Sum.
                destRow.Summa = vatType == VatTypesSE.CostWithInVAT ? sourceRow.TotalSum :
                             sourceRow.Sum;
                if (partnerId != -1)
                {
                    var partnerGood = TradeSettings.TradeCacheService.PartnerGood.GetItemFromMapping(partnerId, sourceRow.ItemExternalCode);
                    // A coefficient of 0 or 1 leaves the quantity unchanged. Otherwise, for
                    // example, 2.5 with a coefficient of 12 gives 30.000.
                    if (partnerGood != null && partnerGood.Coeff!=0 && partnerGood.Coeff!=1)
                        destRow.Quantity = (destRow.Quantity * partnerGood.Coeff).RoundAs(3);
                }

                // The unit price is the sum divided by the final quantity, so 1000 over 3 gives
                // 333.33. A zero quantity falls back to the invoice price.
                if (destRow.Quantity != 0)
                    destRow.DiscountPrice = (destRow.Summa / destRow.Quantity)
                        .RoundAs(2);
                else destRow.DiscountPrice = sourceRow.Price.RoundAs(2);
                // Excise is spread per unit into the price and added in full to the row sum.
                if (excise)
                {
                    if (destRow.Quantity != 0)
                        destRow.DiscountPrice += (sourceRow.Excise / destRow.Quantity).RoundAs(2);
                    destRow.Summa += sourceRow.Excise.RoundAs(2);
                }

                if (Settings.ParametersService.AllowDiscountInPurchase())
                {
                    destRow.Discount = sourceRow.Discount.RoundAs(2);

                    // A discount of 100 or 0 is treated as no discount; 100 would also divide by
                    // zero below. Otherwise the list price is grossed up: a discounted price of 90
                    // with a 10 percent discount gives 100.
                    if (destRow.Discount == 100 || destRow.Discount == 0)
                    {
                        destRow.Discount = 0;
                        destRow.Price = destRow.DiscountPrice;
                    }
                    else destRow.Price = (100 * destRow.DiscountPrice / (100 - destRow.Discount)).RoundAs(2);
                }
                else
                {
                    destRow.Discount = 0;
                    destRow.Price = destRow.DiscountPrice;
                }

                // RowID is the row's zero-based position in the destination list.
                destRow.RowID = destList.Count;
                destRow.VAT = sourceRow.SumVAT > 0;
                // The totals use the invoice's SumVAT and TotalSum, whatever Summa was derived
                // above.
                summaVAT += sourceRow.SumVAT;
                totalSumma += sourceRow.TotalSum;
                // When the material is not in the cache, the row is still added, but without unit,
                // name or retail prices.
                var materialRow = TradeSettings.TradeCacheService.Material.GetItem(sourceRow.ItemCode, false);
                if (materialRow != null)
                {
                    destRow.UnitCode = sourceRow.UnitCodeFromDirectory;
                    destRow.UnitBrief = sourceRow.UnitBriefFromDirectory;
                    destRow.MTName = materialRow.Caption;
                    if (isRetailDoc)
                    {
                        // A material markup of zero falls back to the global Extra parameter.
                        destRow.ExtraPercent = materialRow.Extra == 0
                            ? Settings.ParametersService.Extra()
                            : materialRow.Extra;
                        // Unless vatType is "3", the VAT percentage is added on top of the markup.
                        // A price of 100 with VAT 20 and markup 10 gives 130.00; without VAT it
                        // gives 110.00.
                        if (vatType != "3")
                            destRow.SalePrice = (destRow.DiscountPrice +
                                                 destRow.DiscountPrice *
                                                 Settings.ParametersService.VAT() / 100 +
                                                 (destRow.DiscountPrice * destRow.ExtraPercent) / 100).RoundAs(2);
                        else
                            destRow.SalePrice = (destRow.DiscountPrice +
                                                 (destRow.DiscountPrice * destRow.ExtraPercent) / 100).RoundAs(2);
                        // The sale sum comes from the rounded sale price and the final quantity.
                        destRow.SaleSumma = PriceHelper.CalculateSum(destRow.SalePrice, destRow.Quantity);
                    }
                }

                destList.Add(destRow);
            }
        }
    }
}
