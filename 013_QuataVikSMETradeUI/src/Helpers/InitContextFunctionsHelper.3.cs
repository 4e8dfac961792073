/*
 * Builds new documents from rows the user has picked in the current view panel. The two group
 * methods gather selected MTIncome journal rows, check them, add up their sums, and open one
 * cash-out or pay-order window prefilled from the last loaded income. CreateNewMTIncomeDoc opens a
 * new MTIncome window. When the panel has no selection, FillMTIncomeDoc fills that document from
 * the focused remains, turnover or sales-analysis row. All the methods read the shared
 * HostingEnvironment panel and the settings services rather than taking the data as arguments.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using S = QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common.Models.Documents;
using System.Text.RegularExpressions;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Common.Extensions;
using System.Windows;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.UI.Documents;
using System.Linq;
using QuataVik.SME.Trade.Common.Parameters;

namespace QuataVik.SME.Trade.UI.Helpers
{
    public partial class InitContextFunctionsHelper
    {
        /// <summary>
        /// Every selected row must be an MTIncome, and all rows must share one currency, one PartID
        /// and one contract number. After these checks, each income is loaded and its Summ is added
        /// both as is and converted. A breach of any rule throws ASException before anything is
        /// created.
        /// </summary>
        public static void GroupCreateNewCashOutDoc()
        {
            List<DocumentsJournalDataProvider.DataRow> rows = Core.UI.Settings.HostingEnvironment.CurrentViewPanel.GetSelectedRows<DocumentsJournalDataProvider.DataRow>();
            string CurrCode = "";
            decimal NCCSumm = 0, sumOfSumms = 0;
            int PartID = 0;
            List<string> partContracts = new();
            MTIncome? misc = null;
            (string InvoiceNumber, DateOnly? InvoiceDate, decimal Summ, string VatType, decimal VATRate, decimal SummVAT, decimal Base) temp = ("", default, 0, "", 0, 0, 0);

            // The check looks only at the distinct DocType values, so a single non-MTIncome row
            // among many is enough to reject the whole selection.
            if (rows.Select(row => row.DocType).Distinct().Where((row) => row != (short)DocumentTypeSE.MTIncome).Any())
            {
                throw new ASException(string.Format(Trade.Common.Resources.ErrDifferentDocTypeNotAllowedForDocuments, SME.Common.Resources.CashOutputOrderVS, DocumentTypeSE.MTIncome.FullCaption));
            }

            // Both distinct-currency checks look at the journal rows, not the loaded documents, so
            // the check runs before any document is loaded.
            IEnumerable<string> CurrCodes = rows.Select(row => row.CurrCode).Distinct();
            if (CurrCodes.Count() > 1)
            {
                throw new ASException(string.Format(SME.Common.Resources.ErrDifferentCurrNotAllowedForDocument, SME.Common.Resources.CashOutputOrderVS));
            }
            else
            {
                CurrCode = CurrCodes.First();
            }
            // The contract number is read from each row's Body text as digits after "CONTRACT:".
            // Rows with no such text add nothing, so a mix of tagged and untagged rows passes as
            // long as the tagged ones agree.
            partContracts = rows
                .Select(item => Regex.Match(item.Body, "Contract".ToUpper() + ":(\\d+)"))
                .Where(match => match.Success)
                .Select(match => match.Groups[1].Value)
                .ToList();
            // Every contract is compared with the first one. On an empty list the lambda never
            // runs, so First is not reached.
            if (partContracts.Where(row => row != partContracts.First()).Select(row => row).Any())
            {
                throw new ASException(string.Format(Trade.Common.Resources.ErrDifferentContractTypeNotAllowedForDocument, SME.Common.Resources.CashOutputOrderVS));
            }
            else
            {
                foreach (DocumentsJournalDataProvider.DataRow row in rows)
                {
                    if (row != null)
                    {
                        // The first row with a positive PartID fixes the partner. A later row with
                        // a different positive PartID throws. For example, PartIDs 5, 5, 7 fail on
                        // the third row.
                        if (PartID <= 0)
                        {
                            PartID = row.PartID;
                        }
                        else if (PartID != row.PartID)
                        {
                            throw new ASException(string.Format(SME.Common.Resources.ErrDifferentPartNotAllowedForDocument, SME.Common.Resources.CashOutputOrderVS));
                        }

                        // misc is overwritten on every row, so after the loop it holds the last
                        // selected income. Its currency, partner and exchange rate then drive the
                        // new document's header.
                        misc = (MTIncome)S.DocumentService.Load(row.ISN, row.DocType, false);
                        temp.InvoiceNumber = misc!.InvoiceNumber;
                        temp.InvoiceDate = misc.InvoiceDate;
                        temp.Summ = misc.Summ!.Value;
                        temp.SummVAT = misc.SummVAT;
                        temp.VatType = misc.VATType;
                        // Despite the slot's name, VATRate holds the exchange rate, and Base holds
                        // the rate's base unit used as the divisor below.
                        temp.VATRate = misc.ExchangeRate.Rate;
                        temp.Base = misc.ExchangeRate.Base;
                        decimal currSumm = 0;
                        currSumm = temp.Summ;
                        // Only "AMD" is added to NCCSumm unchanged. Any other currency is
                        // converted per row and rounded to 2 places before summing. For example,
                        // Summ 100, Rate 480 and Base 1 add 48000.00.
                        if (CurrCode == "AMD")
                        {
                            NCCSumm += currSumm;
                        }
                        else
                        {
                            NCCSumm += (currSumm * temp.VATRate / temp.Base).RoundAs(2);
                        }
                        sumOfSumms += currSumm;
                    }
                }
                // misc stays null only when no non-null row was seen, and then no window opens.
                if (misc != null)
                {
                    CashOut CashOut = S.DocumentService.Create<CashOut>((short)DocumentTypeSE.CashOut);
                    // The default cash desk sets CashDesk, currency and date together. If it is
                    // not found, all three keep whatever Create gave them until the currency
                    // fallback below.
                    CashCacheRow? CashCacheRow = TradeSettings.TradeCacheService.Cash.GetItem(S.ParametersService.DefaultCash(), false);
                    if (CashCacheRow != null)
                    {
                        CashOut.CashDesk = CashCacheRow.Code;
                        CashOut.CurrCode = misc.CurrCode;
                        CashOut.DocDate = Core.UI.Settings.HostingEnvironment.CurrentDate;
                    }

                    // A zero total, such as from rows whose sums cancel out, falls back to the
                    // last income's own Summ.
                    if (sumOfSumms == 0)
                    {
                        CashOut.Summ = misc.Summ;
                    }
                    else
                    {
                        CashOut.Summ = sumOfSumms;
                    }
                    CashOut.PartnerContractGroup.PartnerCode = misc.PartnerContractGroup.PartnerCode;
                    // NCCSumm is rebuilt from the header sum only when the loop produced zero. It
                    // uses the last income's rate, for example 200 at Rate 5.2 and Base 100,
                    // giving 10.40.
                    if (NCCSumm == 0)
                    {
                        if (misc.CurrCode == "AMD")
                        {
                            NCCSumm = CashOut.Summ.Value;
                        }
                        else
                        {
                            NCCSumm = (CashOut.Summ.Value * misc.ExchangeRate.Rate / misc.ExchangeRate.Base).RoundAs(2);
                        }
                    }
                    CashOut.SummNCC = NCCSumm;

                    // Receiver name and passport come from the partner cache, looked up by the
                    // partner code copied from the last income.
                    if (!string.IsNullOrWhiteSpace(CashOut.PartnerContractGroup.PartnerCode))
                    {
                        PartnerCacheRow? PartnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(CashOut.PartnerContractGroup.PartnerCode, false);
                        CashOut.ReceiverName = PartnerCacheRow.Caption;
                        CashOut.NPassport = PartnerCacheRow.Passport;
                    }
                    // The contract code is the first one found in the row bodies, or null when no
                    // body carried one.
                    CashOut.PartnerContractGroup.ContractCode = partContracts.FirstOrDefault()!;
                    // Without a default cash desk, the currency falls back to the single code
                    // shared by the selected rows.
                    if (CashCacheRow == null && !string.IsNullOrWhiteSpace(CurrCode))
                    {
                        CashOut.CurrCode = CurrCode;
                    }
                    // If the header currency ended up differing from the income's currency, desk
                    // and currency are cleared. SummNCC is then set equal to Summ, replacing the
                    // converted amount.
                    if (CashOut.CurrCode != misc.CurrCode)
                    {
                        CashOut.CashDesk = "";
                        CashOut.CurrCode = "";
                        CashOut.SummNCC = CashOut.Summ;
                    }

                    IPOWindow POWindow = S.DocumentService.CreateWindow(CashOut);
                    // The window is tied to the panel by DVPID only when the panel's grid is bound
                    // to a documents journal. The cast assumes the current panel is a
                    // DataViewRibbonSupportedPanel.
                    if ((Core.UI.Settings.HostingEnvironment.CurrentViewPanel != null) && (((DataViewRibbonSupportedPanel)Core.UI.Settings.HostingEnvironment.CurrentViewPanel).InnerGrid().DataContext is DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>))
                    {
                        POWindow.DVPID = Core.UI.Settings.HostingEnvironment.CurrentViewPanel.Id;
                    }
                    POWindow.Show();
                }
            }
        }
        /// <summary>
        /// Follows the same checks, totals and currency rules as GroupCreateNewCashOutDoc, but the
        /// result is a PayOrder. The payer side comes from the default settlement bank account, and
        /// the receiver side comes from the partner's cache row.
        /// </summary>
        public static void GroupCreateNewPayOrderDoc()
        {
            List<DocumentsJournalDataProvider.DataRow> rows = Core.UI.Settings.HostingEnvironment.CurrentViewPanel.GetSelectedRows<DocumentsJournalDataProvider.DataRow>();
            string CurrCode = "";
            decimal NCCSumm = 0, sumOfSumms = 0;
            int PartID = 0;
            List<string> partContracts = new();
            (string InvoiceNumber, DateOnly? InvoiceDate, decimal Summ, string VatType, decimal VATRate, decimal SummVAT, decimal Base) temp = ("", default, 0, "", 0, 0, 0);
            MTIncome? misc = null;

            if (rows.Select(row => row.DocType).Distinct().Where((row) => row != (short)DocumentTypeSE.MTIncome).Any())
            {
                throw new ASException(string.Format(Trade.Common.Resources.ErrDifferentDocTypeNotAllowedForDocuments, DocumentTypeSE.PayOrd.FullCaption, DocumentTypeSE.MTIncome.FullCaption));
            }

            IEnumerable<string> CurrCodes = rows.Select(row => row.CurrCode).Distinct();
            if (CurrCodes.Count() > 1)
            {
                throw new ASException(string.Format(SME.Common.Resources.ErrDifferentCurrNotAllowedForDocument, DocumentTypeSE.PayOrd.FullCaption));
            }
            else
            {
                CurrCode = CurrCodes.First();
            }
            partContracts = rows
                .Select(item => Regex.Match(item.Body, "Contract".ToUpper() + ":(\\d+)"))
                .Where(match => match.Success)
                .Select(match => match.Groups[1].Value)
                .ToList();
            if (partContracts.Where(row => row != partContracts.First()).Select(row => row).Any())
            {
                throw new ASException(string.Format(Trade.Common.Resources.ErrDifferentContractTypeNotAllowedForDocument, DocumentTypeSE.PayOrd.FullCaption));
            }
            else
            {
                foreach (DocumentsJournalDataProvider.DataRow row in rows)
                {
                    if (row != null)
                    {
                        if (PartID <= 0)
                        {
                            PartID = row.PartID;
                        }
                        else if (PartID != row.PartID)
                        {
                            throw new ASException(string.Format(SME.Common.Resources.ErrDifferentPartNotAllowedForDocument, DocumentTypeSE.PayOrd.FullCaption));
                        }

                        // This is the generic Load overload with an extra true argument. Its
                        // result is used without a cast.
                        misc = S.DocumentService.Load<MTIncome>(row.ISN, row.DocType, false, true);
                        temp.InvoiceNumber = misc.InvoiceNumber;
                        temp.InvoiceDate = misc.InvoiceDate;
                        temp.Summ = misc.Summ!.Value;
                        temp.SummVAT = misc.SummVAT;
                        temp.VatType = misc.VATType;
                        temp.VATRate = misc.ExchangeRate.Rate;
                        temp.Base = misc.ExchangeRate.Base;
                        decimal currSumm = 0;
                        currSumm = temp.Summ;
                        if (CurrCode == "AMD")
                        {
                            NCCSumm += currSumm;
                        }
                        else
                        {
                            NCCSumm += (currSumm * temp.VATRate / temp.Base).RoundAs(2);
                        }
                        sumOfSumms += currSumm;
                    }
                }
                if (misc != null)
                {
                    PayOrder PayOrder = S.DocumentService.Create<PayOrder>((short)DocumentTypeSE.PayOrd);
                    // The default settlement account plays the role the cash desk has for
                    // cash-outs. When it is found, it also sets currency and date.
                    AccountInBankCacheRow? AccountInBankCacheRow = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount();
                    if (AccountInBankCacheRow != null)
                    {
                        PayOrder.PayerSettlAcc = AccountInBankCacheRow.SettlAccount;
                        PayOrder.CurrCode = misc.CurrCode;
                        PayOrder.DocDate = Core.UI.Settings.HostingEnvironment.CurrentDate;
                    }

                    if (sumOfSumms == 0)
                    {
                        PayOrder.Summ = misc.Summ;
                    }
                    else
                    {
                        PayOrder.Summ = sumOfSumms;
                    }
                    PayOrder.PartnerContractGroup.PartnerCode = misc.PartnerContractGroup.PartnerCode;
                    if (NCCSumm == 0)
                    {
                        if (misc.CurrCode == "AMD")
                        {
                            NCCSumm = PayOrder.Summ.Value;
                        }
                        else
                        {
                            NCCSumm = (PayOrder.Summ.Value * misc.ExchangeRate.Rate / misc.ExchangeRate.Base).RoundAs(2);
                        }
                    }
                    PayOrder.SummNCC = NCCSumm;

                    if (!string.IsNullOrWhiteSpace(PayOrder.PartnerContractGroup.PartnerCode))
                    {
                        PartnerCacheRow? PartnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(PayOrder.PartnerContractGroup.PartnerCode, false);

                        // When the partner is missing from the cache, the receiver fields and
                        // payment aim are left as Create set them.
                        if (PartnerCacheRow != null)
                        {
                            PayOrder.ReceiverName = PartnerCacheRow.Caption;
                            PayOrder.ReceiverSettlAcc = PartnerCacheRow.SettlAcc;
                            PayOrder.ReceiverTaxCode = PartnerCacheRow.TaxCode;
                            // The partner's MainAIM becomes the default payment aim, so the user
                            // sees it prefilled.
                            PayOrder.PaymentAim = PartnerCacheRow.MainAIM;
                        }
                    }
                    PayOrder.PartnerContractGroup.ContractCode = partContracts.FirstOrDefault()!;
                    if (AccountInBankCacheRow == null && !string.IsNullOrWhiteSpace(CurrCode))
                    {
                        PayOrder.CurrCode = CurrCode;
                    }
                    // A currency mismatch clears the payer account as well as the currency, since
                    // the account found was tied to the income's currency path.
                    if (PayOrder.CurrCode != misc.CurrCode)
                    {
                        PayOrder.PayerSettlAcc = "";
                        PayOrder.CurrCode = "";
                        PayOrder.SummNCC = PayOrder.Summ;
                    }

                    IPOWindow POWindow = S.DocumentService.CreateWindow(PayOrder);
                    if ((Core.UI.Settings.HostingEnvironment.CurrentViewPanel != null) && (((DataViewRibbonSupportedPanel)Core.UI.Settings.HostingEnvironment.CurrentViewPanel).InnerGrid().DataContext is DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>))
                    {
                        POWindow.DVPID = Core.UI.Settings.HostingEnvironment.CurrentViewPanel.Id;
                    }
                    POWindow.Show();
                }
            }
        }

        /// <summary>
        /// The document is created before the panel check. With no current view panel, it is
        /// dropped and nothing opens.
        /// </summary>
        public static void CreateNewMTIncomeDoc(DateOnly docDate, bool isFromTurnOver = false)
        {
            MTIncome doc = S.DocumentService.Create<MTIncome>((short)DocumentTypeSE.MTIncome);
            int rowID = 0;

            if (Core.UI.Settings.HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }
            try
            {
                doc.DocDate = docDate;

                // With nothing selected, a single row is taken from the focused panel row.
                // Otherwise FillMTIncomeDocList handles the whole selection. Both receive the
                // running row counter and return its new value.
                if (!Core.UI.Settings.HostingEnvironment.CurrentViewPanel.GetSelectedAny())
                {
                    rowID = FillMTIncomeDoc(doc, rowID, isFromTurnOver);
                }
                else
                {
                    rowID = FillMTIncomeDocList(doc, rowID, isFromTurnOver);
                }

                // MaxRowID records the last row number given out, so rows added later in the
                // window continue from it.
                doc.MaxRowID = rowID;

                // The chief accountant name and default buying price type come from the parameters
                // service at creation time, not from the source rows.
                doc.Chief = S.ParametersService.ChiefAccountantName();
                doc.PriceType = S.ParametersService.DefaultBuyingPrice();
                new MTIncomeWindow
                {
                    PO = doc,
                }.Show();
            }
            catch (Exception e)
            {
                S.ErrorHandler(e);
            }
        }

        /// <summary>
        /// Adds at most one line to doc, taken from the current panel, and returns the updated row
        /// counter. Panels of any other kind leave the document untouched and return rowID as
        /// given.
        /// </summary>
        private static int FillMTIncomeDoc(MTIncomeBase doc, int rowID, bool isFromTurnOver = false)
        {
            int resultRowID = rowID;
            // Remains, turnover and tree-remains panels all go through one helper. Its
            // isFromTurnOver flag selects how the availability row is read.
            if (Core.UI.Settings.HostingEnvironment.CurrentViewPanel.DataContext is GoodsRemains || Core.UI.Settings.HostingEnvironment.CurrentViewPanel.DataContext is GoodsTurnOver || Core.UI.Settings.HostingEnvironment.CurrentViewPanel.DataContext is GoodsTreeViewRemains)
            {
                var availabilityRow = GetAvailabilityRowFromAvailabilityOrTurnOver(isFromTurnOver);

                if (availabilityRow != null)
                {
                    // The storage for the new line is taken from the same availability row that
                    // supplies the goods data.
                    resultRowID = FillMTincome(doc, resultRowID, availabilityRow.Storage, availabilityRow);
                }
            }
            else if (Core.UI.Settings.HostingEnvironment.CurrentViewPanel.DataContext is SalesAnalysis)
            {
                // The type pattern skips a null focused row, so a sales-analysis panel with no
                // focus adds nothing.
                if ((SalesAnalysisDataProvider.DataRow)Core.UI.Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() is SalesAnalysisDataProvider.DataRow dataRow)
                {
                    resultRowID = FillMTincome(doc, resultRowID, dataRow.Storage, dataRow);
                }
            }

            return resultRowID;
        }
    }
}
