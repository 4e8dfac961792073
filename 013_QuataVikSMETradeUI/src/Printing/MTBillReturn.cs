/*
 * Builds the print data for a return document of type MTBillReturn. ConstructTemplate copies
 * header, payment, supplier, buyer and fiscal check data from the document and from cache lookups
 * into the public properties, which the PrintDataMember attributes expose under template names.
 * Each document row goes through BuildListRow into one grid row. That row always joins the list
 * that keeps deleted rows, and when it is not deleted it also joins the printed item list and, if
 * checks go to the check printer, the with-VAT or without-VAT department of the check. Totals, the
 * VAT line, amounts in words and the department summary strings are derived after the row loop.
 * InitXtraReportDataSource then wraps the instance in a one-element binding list for the report.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Printing;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.ComponentModel;
using System.Linq;
using QuataVik.SME.Core.UI.Caches;
using static QuataVik.SME.Core.UI.Settings;

using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.Common.SmartEnums;
using PriceHelper = QuataVik.SME.Trade.Common.Helpers.PriceHelper;

namespace QuataVik.SME.Trade.UI.Printing
{
    /// <summary>
    /// The PrintModel attribute ties this wrapper to the MTBillReturnConst template document type.
    /// </summary>
    [PrintModel(PrintTemplateDocumentTypeSE.MTBillReturnConst)]
    public class MTBillReturn : TradeDocumentPrintWrapper
    {
        /// <summary>
        /// The document whose header and rows are copied into the print properties; only the
        /// three-argument constructor sets it.
        /// </summary>
        private readonly QuataVik.SME.Trade.Common.Models.Documents.MTBillReturn _doc;
        /// <summary>
        /// Check data passed in by the caller. When it is null, ConstructTemplate still builds the
        /// check and its two departments, but the check's address, numbers, totals, operator and
        /// department types stay unset.
        /// </summary>
        private readonly QuataVik.SME.Trade.Common.Models.PrintableElements.ECRCheckInfo<QuataVik.SME.Trade.Common.Models.Documents.MTInvoiceBase.MTInvoiceSpecificationRow> _ecrCheck;

        /// <summary>
        /// Both cache services are resolved from the application service provider in the
        /// constructor. Elsewhere ConstructTemplate also reads the static
        /// TradeSettings.TradeCacheService for employees, storages, cash desks and bank accounts.
        /// </summary>
        protected readonly CoreCacheService _coreCacheService;
        protected readonly QuataVik.SME.Trade.UI.Cache.TradeCacheService _tradeCacheService;

        /// <summary>
        /// Currency row for the document currency. Its UnitName follows every formatted amount, so
        /// ConstructTemplate loads it before the first payment line is added.
        /// </summary>
        private CurrenciesCacheRow _mCurr = null;
        /// <summary>
        /// Number given to the next built row. It starts at 1 and advances only after a non-deleted
        /// row, and BuildListRow reads it before that step. For rows kept, deleted, kept, the
        /// numbers are 1, 2, 2, so ItemList shows 1, 2 while ItemListWithDeleted shows 1, 2, 2.
        /// </summary>
        private int _iRowNumber = 1;

        /// <summary>
        /// Read once from the parameters in ConstructTemplate. It decides whether rows are split
        /// into the check departments and whether PrintPartnerTinOnCheck is taken from the base
        /// bill.
        /// </summary>
        private bool _isPrintECRCheckOnCheckPrinter;

        /// <summary>
        /// Parameter values that BuildListRow passes to ECRHelpers for every row, so they are
        /// loaded before the row loop starts.
        /// </summary>
        private string _asECRCheckItemCode;
        private string _asECRCheckItemName;

        /// <summary>
        /// Leaves the document, the check data and both cache services null.
        /// </summary>
        public MTBillReturn()
        {
        }

        /// <summary>
        /// The template goes to the base wrapper. The document and check data are kept unchanged
        /// until ConstructTemplate reads them.
        /// </summary>
        public MTBillReturn(QuataVik.SME.Trade.Common.Models.Documents.MTBillReturn doc, QuataVik.SME.Trade.Common.Models.PrintableElements.ECRCheckInfo<QuataVik.SME.Trade.Common.Models.Documents.MTInvoiceBase.MTInvoiceSpecificationRow> ecrCheck, TemplatesCacheRow template) : base(template)
        {
            _doc = doc;
            _ecrCheck = ecrCheck;
            _coreCacheService = QuataVik.SME.Core.UI.Settings.ServiceProvider.GetRequiredService<CoreCacheService>();
            _tradeCacheService = QuataVik.SME.Core.UI.Settings.ServiceProvider.GetRequiredService<QuataVik.SME.Trade.UI.Cache.TradeCacheService>();
        }
        
        /// <summary>
        /// Fills every print property in one pass and returns this instance. Header, payments,
        /// storage, cash desk, supplier and buyer come first, then the check shell, then the row
        /// loop. Totals and texts come last because they depend on the lists built in the loop.
        /// </summary>
        public override DocumentPrintWrapper ConstructTemplate()
        {
            DocNum = _doc.DocNum.Trim();
            // The barcode value is the Base64 of the UTF-16 bytes of the trimmed number. For
            // example, "12" gives the bytes 31 00 32 00, which encode as "MQAyAA==".
            DocNum_BarCode = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(DocNum));
            DocDate = _doc.DocDate;
            DocDateToSymbol = _doc.DocDate.ToDateTime().DateToSymbol(false, true);
            Curr = _doc.CurrCode;
            SalesConsultant = new CodeCaption();
            // The consultant code is always copied. The name is filled only when the code is
            // non-blank and the employee is found in the cache.
            SalesConsultant.Code = _doc.SalesConsultant;
            if (!string.IsNullOrWhiteSpace(_doc.SalesConsultant))
            {
                var empRow = TradeSettings.TradeCacheService.Employee.GetItem(_doc.SalesConsultant, false);
                if (empRow != null)
                {
                    SalesConsultant.Name = empRow.Caption.Trim();
                }
            }

            // Each amount is rounded to two places before the payment lines below compare it with
            // zero.
            ChangeSum = _doc.SummaChange.RoundAs(2);
            
            SummCash += _doc.ECRReturnByCashSum.RoundAs(2);
            SummCredit = _doc.SummaCredit.RoundAs(2);
            SummPlCart = _doc.ECRReturnByCardSum.RoundAs(2);
            SummPayByBonus = _doc.SummaPayByBonus.RoundAs(2);
            // This lookup has to come before AddNewPaymentInPaymentsLabel, which appends
            // _mCurr.UnitName to each payment amount.
            _mCurr = _coreCacheService.Currency.GetItem(_doc.CurrCode, false);
            if (_mCurr != null)
            {
                // ChangeSum1 stays null when the currency is not in the cache.
                ChangeSum1 = ChangeSum.CurrencyFormat(16, 2) + " " + _mCurr.UnitName;
            }
            UserDescription = LoginService.UserDescription;
            Comment = _doc.Comment;
            Owner = _doc.Owner;
            // The VAT type picks the total label. Type "3" gets only the total caption, while the
            // default case appends the VAT rate from the parameters, formatted #,##0.00 so that 20
            // shows as "20.00". The second switch on VATType further down adds a matching VAT
            // amount line for every type except "3".
            switch (_doc.VATType.Trim())
            {
                case "4":
                    DocumentsTotalLabel = QuataVik.SME.Common.Resources.DocumentsInvoiceItogo + "\r" + $"{0:#,##0.00}" + QuataVik.SME.Common.Resources.DocumentsInvoiceVAT;
                    break;
                
                case "2":
                    DocumentsTotalLabel = QuataVik.SME.Common.Resources.DocumentsInvoiceItogo + "\r" + QuataVik.SME.Trade.Common.Resources.DocumentsInvoiceVATIn;
                    break;
                
                case "3":
                    DocumentsTotalLabel = QuataVik.SME.Common.Resources.DocumentsInvoiceItogo;
                    break;
                
                default:
                    DocumentsTotalLabel = QuataVik.SME.Common.Resources.DocumentsInvoiceItogo + "\r" + $"{ParametersService.VAT():#,##0.00}" + QuataVik.SME.Common.Resources.DocumentsInvoiceVAT;
                    break;
            }
            // Payment lines are added in a fixed order (cash, card, credit, prepayment), and zero
            // amounts are skipped. This keeps PaymentsLabel and Payments aligned line by line.
            if (SummCash != 0)
            {
                AddNewPaymentInPaymentsLabel(QuataVik.SME.Trade.Common.Resources.CashPaymentForPrint, SummCash);
            }
            if (SummPlCart != 0)
            {
                AddNewPaymentInPaymentsLabel(QuataVik.SME.Trade.Common.Resources.PlasticCartPaymentDialog, SummPlCart);
            }
            if (SummCredit != 0)
            {
                AddNewPaymentInPaymentsLabel(QuataVik.SME.Trade.Common.Resources.CreditSale, SummCredit);
            }
            if (SummPayByPrePayment != 0)
            {
                AddNewPaymentInPaymentsLabel(QuataVik.SME.Trade.Common.Resources.PrePayment, SummPayByPrePayment);
            }

            // A non-blank storage code always creates a Storage. If the code is not found in the
            // cache, only the trimmed code is filled.
            if (!string.IsNullOrWhiteSpace(_doc.Storage.Trim()))
            {
                Storage = new StorageRow();
                StoragesCacheRow storageRow = TradeSettings.TradeCacheService.Storage.GetItem(_doc.Storage, false);
                if (storageRow != null)
                {
                    Storage.Code = storageRow.Code;
                    Storage.Caption = storageRow.Caption;
                    Storage.Address = storageRow.Address;
                    Storage.Response = storageRow.Response;
                }
                else
                {
                    Storage.Code = _doc.Storage.Trim();
                }
            }
            // The cash desk works the same way as the storage: all cached fields when found,
            // otherwise only the trimmed code.
            if (!string.IsNullOrWhiteSpace(_doc.CashDesk.Trim()))
            {
                Cash = new CashRow();
                CashCacheRow cashRow = TradeSettings.TradeCacheService.Cash.GetItem(_doc.CashDesk, false);
                if (cashRow != null)
                {
                    Cash.Code = cashRow.Code;
                    Cash.Caption = cashRow.Caption;
                }
                else
                {
                    Cash.Code = _doc.CashDesk.Trim();
                }
            }

            BaseDocECRNum = _doc.ECRBaseCheckNum;

            // Supplier data comes from the company parameters, and the legal address is the same
            // value as the address.
            Supplier = new InvSupplierInfo();
            Supplier.BusinessAddresses = ParametersService.CompanyBusinessAddress();
            Supplier.Address = ParametersService.CompanyAddress();
            Supplier.LegalAddresses = Supplier.Address;
            Supplier.Name = ParametersService.CompanyName();
            // Bank fields are set only when a default settlement account exists. Supplier.Bank
            // becomes null when the derived bank code is not in the bank cache.
            var settlementAccount = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount();

            if (settlementAccount != null)
            {
                Supplier.SettlementAccount = settlementAccount.SettlAccount;
                Supplier.BankCode = settlementAccount.SettlAccount.LeftAlign(5);
                var bankRow = _coreCacheService.Bank.GetItem(Supplier.BankCode, false);
                Supplier.Bank = bankRow?.Name;
            }
            Supplier.TaxCode = ParametersService.TaxCode();
            Supplier.ManagerName = ParametersService.ManagerName();
            Supplier.ManagerPost = ParametersService.ManagerPost();
            Supplier.ChiefAccountantPost = ParametersService.ChiefAccountantPost();
            Supplier.ChiefAccountantFIO = ParametersService.ChiefAccountantName();
            Supplier.PhoneNumber = ParametersService.PhoneNumber();

            _isPrintECRCheckOnCheckPrinter = ParametersService.PrintECRCheckOnCheckPrinter();
            // Buyer data and the TIN flag are skipped when PartnerID is -1.
            if (_doc.PartnerID != -1)
            {
                if (_isPrintECRCheckOnCheckPrinter)
                {
                    // The flag is loaded from the base bill in the local database only when checks
                    // go to the check printer and BaseISN is set. Otherwise PrintPartnerTinOnCheck
                    // keeps its default of false.
                    if (_doc.BaseISN != Guid.Empty)
                    {
                        var refBill = LocalDBDocumentService.Load<QuataVik.SME.Trade.Common.Models.Documents.MTBill>(_doc.BaseISN);
                        if (refBill != null)
                        {
                            PrintPartnerTinOnCheck = refBill.PrintPartnerTinOnCheck.Value;
                        }
                    }
                }

                // Buyer stays null when the partner id is not found in the cache.
                var partRow = _tradeCacheService.Partner.GetItemById(_doc.PartnerID, false);
                if (partRow != null)
                {
                    Buyer = new InvBuyerInfo();
                    Buyer.Code = partRow.PartCode;
                    Buyer.FullName = string.IsNullOrWhiteSpace(partRow.FullCaption) ? partRow.Caption : partRow.FullCaption;
                    Buyer.LegalAddresses = partRow.Address;
                    Buyer.BusAddress = partRow.BusinessAddress;
                    Buyer.Name = partRow.Caption;
                    Buyer.FullName = partRow.FullCaption;
                    Buyer.SettlementAccount = partRow.SettlAcc;
                    Buyer.StateRegNumber = partRow.PartStateRegister;
                    Buyer.TaxCode = partRow.TaxCode;
                    Buyer.Passport = partRow.Passport;
                    Buyer.ManagerName = partRow.ManagerFIO;
                    Buyer.ManagerPost = partRow.ManagerPost;
                    Buyer.ChiefAccountantFIO = partRow.ChiefaccFIO;
                    Buyer.ChiefAccountantPost = partRow.ChiefaccPost;

                    // The buyer's bank is derived from the partner's settlement account through
                    // LeftAlign(5). Its name and code are set only when the bank cache has a
                    // matching entry.
                    if (!string.IsNullOrWhiteSpace(partRow.SettlAcc))
                    {
                        var sBankCode = partRow.SettlAcc.LeftAlign(5);
                        var bankRow = _coreCacheService.Bank.GetItem(sBankCode, false);
                        if (bankRow is not null)
                        {
                            Buyer.Bank = bankRow.Name;
                            Buyer.BankCode = bankRow.Code;
                        }
                    }
                    Buyer.PhoneNumber = partRow.Phone;
                    // Contract details are filled only when the document names a contract and the
                    // partner cache returns it. The contract date is formatted with FormatDDMMYY.
                    if (!string.IsNullOrWhiteSpace(_doc.PartnerContractGroup.ContractCode))
                    {
                        var contract = _tradeCacheService.Partner.GetContract(partRow, _doc.PartnerContractGroup.ContractCode, false);
                        if (contract != null)
                        {
                            Buyer.Contract = contract.Caption;
                            if (contract.ContractDate != null)
                            {
                                Buyer.ContractDate = contract.ContractDate.FormatDDMMYY();
                            }

                            Buyer.Contract = contract.Caption;
                            Buyer.ContractCode = contract.Contract;
                            Buyer.Bonus = contract.Bonus;
                            Buyer.Point = contract.Point;
                            Buyer.DiscountCard = contract.DiscountCard;
                            Buyer.IsBonusCard = contract.IsBonusCard;
                            if (contract.ContractDate is not null)
                            {
                                Buyer.ContractDate = contract.ContractDate.FormatDDMMYY();
                            }
                        }
                    }
                    // The buyer ID block has three forms. With a state register number it shows
                    // three lines (tax code, register number, passport), even if some are blank.
                    // With no tax code but a passport it shows the passport alone. In any other
                    // case it shows the tax code alone.
                    if (!string.IsNullOrWhiteSpace(partRow.PartStateRegister))
                    {
                        Buyer.TaxCodeStateRegNumPassport = partRow.TaxCode + "\r" + partRow.PartStateRegister + "\r" + partRow.Passport;
                        Buyer.TaxCodeStateRegNumPassportLabel = QuataVik.SME.Common.Resources.OptionsTaxCode + "\r" + QuataVik.SME.Common.Resources.OptionsStateRegister + "\r" + QuataVik.SME.Common.Resources.Passport;
                    }
                    else if (string.IsNullOrWhiteSpace(partRow.TaxCode) && !string.IsNullOrWhiteSpace(partRow.Passport))
                    {
                        Buyer.TaxCodeStateRegNumPassport = partRow.Passport;
                        Buyer.TaxCodeStateRegNumPassportLabel = QuataVik.SME.Common.Resources.Passport;
                    }
                    else
                    {
                        Buyer.TaxCodeStateRegNumPassport = partRow.TaxCode;
                        Buyer.TaxCodeStateRegNumPassportLabel = QuataVik.SME.Common.Resources.OptionsTaxCode;
                    }
                    // When the business address is blank or equals the trimmed legal address, one
                    // address line is printed. Otherwise the legal and business addresses print on
                    // two lines under a two-line label.
                    if (string.IsNullOrWhiteSpace(partRow.BusinessAddress) || partRow.BusinessAddress == partRow.Address.Trim())
                    {
                        Buyer.AddressLabel = QuataVik.SME.Common.Resources.Address;
                        Buyer.Address = partRow.Address.Trim();
                    }
                    else
                    {
                        Buyer.AddressLabel = QuataVik.SME.Common.Resources.LegalAddresses + "\r" + QuataVik.SME.Common.Resources.BusinessAddresses;
                        Buyer.Address = partRow.Address.Trim() + "\r" + partRow.BusinessAddress.Trim();
                    }
                }
            }

            // These must be set before the row loop, because BuildListRow reads them for every
            // row.
            _asECRCheckItemCode = ParametersService.ASECRCheckItemCode();
            _asECRCheckItemName = ParametersService.ASECRCheckItemName();

            // This initial instance is replaced by BuildListRow on the first pass of the loop.
            MTBillGridRow itemListWithDeletedRow = new MTBillGridRow();
            ItemListWithDeleted = new System.ComponentModel.BindingList<MTBillGridRow>();
            
            // The check and both departments, with empty lists, are always created, so the
            // template can bind to them even when no check data was passed in.
            ECRCheck = new ECRCheckInfo<MTBillGridRow>();
            ECRCheck.ECRDepWithVAT = new ECRDepartmentInfo<MTBillGridRow>();
            ECRCheck.ECRDepWithOutVAT = new ECRDepartmentInfo<MTBillGridRow>();
            ECRCheck.ECRDepWithVAT.ItemList = new System.ComponentModel.BindingList<MTBillGridRow>();
            ECRCheck.ECRDepWithOutVAT.ItemList = new System.ComponentModel.BindingList<MTBillGridRow>();

            if (_ecrCheck is not null)
            {
                ECRCheck.Address = _ecrCheck.Address;
                ECRCheck.ChangeSum = _ecrCheck.ChangeSum;
                ECRCheck.ECRCRN = _ecrCheck.ECRCRN;
                ECRCheck.ECRSN = _ecrCheck.ECRSN;
                ECRCheck.FiscalNum = _ecrCheck.FiscalNum;
                ECRCheck.LotteryNum = _ecrCheck.LotteryNum;
                ECRCheck.Prize = _ecrCheck.Prize;
                // When the document has its own non-blank check number other than the literal
                // XXXXXXXX, that number becomes the check number and the passed-in check's number
                // moves to PrePaymentECRCheckNum. Otherwise the passed-in number is used.
                if (_doc.ECRCheckNum != "XXXXXXXX" && !string.IsNullOrWhiteSpace(_doc.ECRCheckNum))
                {
                    ECRCheck.ECRCheckNum = _doc.ECRCheckNum;
                    ECRCheck.PrePaymentECRCheckNum = _ecrCheck.ECRCheckNum;
                }
                else
                {
                    ECRCheck.ECRCheckNum = _ecrCheck.ECRCheckNum;
                }
                ECRCheck.CompanyName = _ecrCheck.CompanyName;
                ECRCheck.Time = _ecrCheck.Time;
                ECRCheck.TaxCode = _ecrCheck.TaxCode;
                ECRCheck.Total = _ecrCheck.Total;
                // The operator and department types are copied into new CodeCaption objects rather
                // than shared with the passed-in check.
                ECRCheck.ECROperator = new CodeCaption { Code = _ecrCheck.ECROperator.Code, Name = _ecrCheck.ECROperator.Name };
                ECRCheck.ECRDepWithVAT.Type = new CodeCaption { Code = _ecrCheck.ECRDepWithVAT.Type.Code, Name = _ecrCheck.ECRDepWithVAT.Type.Name };
                ECRCheck.ECRDepWithOutVAT.Type = new CodeCaption { Code = _ecrCheck.ECRDepWithOutVAT.Type.Code, Name = _ecrCheck.ECRDepWithOutVAT.Type.Name };
                ECRCheck.ECRDepWithVAT.Name = _ecrCheck.ECRDepWithVAT.Name;
                ECRCheck.ECRDepWithVAT.Code = _ecrCheck.ECRDepWithVAT.Code;
                ECRCheck.ECRDepWithOutVAT.Name = _ecrCheck.ECRDepWithVAT.Name;
                ECRCheck.ECRDepWithOutVAT.Code = _ecrCheck.ECRDepWithVAT.Code;
                ECRCheck.EMarksCount = _ecrCheck.EMarksCount;
                ECRCheck.VerificationNumber = _ecrCheck.VerificationNumber;
            }

            ItemList = new System.ComponentModel.BindingList<MTBillGridRow>();
            PartyList = new System.ComponentModel.BindingList<MTBillGridRow>();

            // Every document row, deleted or not, is built and added to ItemListWithDeleted in
            // document order. The later steps apply only to rows that are not deleted.
            foreach (var row in _doc.MTList)
            {
                itemListWithDeletedRow = BuildListRow(row);
                ItemListWithDeleted.Add(itemListWithDeletedRow);
                
                if (!row.IsDeleted.Value) //Տողը չի ջնջված
                {
                    if (_isPrintECRCheckOnCheckPrinter)
                    {
                        if (row.VAT.Value) // Տուրքով տողերը
                        {
                            ECRCheck.ECRDepWithVAT.ItemList.Add(itemListWithDeletedRow);
                            // VAT for each row comes from PriceHelper using the row sum, the VAT
                            // rate parameter and the VAT-included parameter, and it accumulates
                            // together with the sum. Only the with-VAT department gains SummaVAT
                            // in this loop.
                            ECRCheck.ECRDepWithVAT.SummaVAT += PriceHelper.CalcVATAmountByType(itemListWithDeletedRow.Summ, "5", row.VAT.HasValue && row.VAT.Value, ParametersService.VAT(), ParametersService.VATIncluded());
                            ECRCheck.ECRDepWithVAT.Summ += itemListWithDeletedRow.Summ;
                        }
                        else
                        {
                            ECRCheck.ECRDepWithOutVAT.ItemList.Add(itemListWithDeletedRow);
                            ECRCheck.ECRDepWithOutVAT.Summ += itemListWithDeletedRow.Summ;
                        }
                    }

                    ItemList.Add(itemListWithDeletedRow);
                    // Accumulated bonus is totaled over kept rows only, and the row number
                    // advances only here.
                    SummAccumulatedByBonus = SummAccumulatedByBonus + row.AccumulatedBonus.Value;
                    _iRowNumber++;
                }
            }

            // Builds a multi-line summary. The first line holds the section label, code and name;
            // the second holds the type name and the sum; the third holds the VAT label and the
            // VAT sum. The "n2" format follows the current culture, so 1234.5 shows as "1,234.50"
            // under an English culture. If rows were not split, both sums print as zero.
            ECRCheck.ECRDepWithVAT.AllInOne = string.Format("{0} {1} - {2}{3}{4}   =   {5}{6}{7}   =   {8}{9}",
                    QuataVik.SME.Common.Resources.SectionShort, ECRCheck.ECRDepWithVAT.Code, ECRCheck.ECRDepWithVAT.Name,
                    Environment.NewLine, ECRCheck.ECRDepWithVAT.Type?.Name, ECRCheck.ECRDepWithVAT.Summ.ToString("n2"),
                    Environment.NewLine, QuataVik.SME.Trade.Common.Resources.ECRDepVATSumLabel,
                    ECRCheck.ECRDepWithVAT.SummaVAT.ToString("n2"), Environment.NewLine);

            ECRCheck.ECRDepWithOutVAT.AllInOne = string.Format("{0} {1} - {2}{3}{4}   =   {5}{6}{7}   =   {8}{9}",
                    QuataVik.SME.Common.Resources.SectionShort, ECRCheck.ECRDepWithOutVAT.Code, ECRCheck.ECRDepWithOutVAT.Name,
                    Environment.NewLine, ECRCheck.ECRDepWithOutVAT.Type?.Name, ECRCheck.ECRDepWithOutVAT.Summ.ToString("n2"),
                    Environment.NewLine, QuataVik.SME.Trade.Common.Resources.ECRDepVATSumLabel,
                    ECRCheck.ECRDepWithOutVAT.SummaVAT.ToString("n2"), Environment.NewLine);

            // Department row counts are zero when checks do not go to the check printer, because
            // the department lists stay empty.
            ECRCheck.ECRDepWithVAT.RowCount = ECRCheck.ECRDepWithVAT.ItemList.Count;
            ECRCheck.ECRDepWithOutVAT.RowCount = ECRCheck.ECRDepWithOutVAT.ItemList.Count;

            // RowCount counts kept rows only.
            RowCount = ItemList.Count;
            // Summ and Summ1 come from the document's own total. TotalSumm is re-summed from the
            // kept rows and rounded to two places.
            Summ = _doc.Summ.Value.RoundAs(2);
            Summ1 = _doc.Summ.Value.RoundAs(2).CurrencyFormat(16, 2) + " " + _mCurr.UnitName;
            decimal iTotalSum = ItemList.Select(row => row.Summ).Sum().RoundAs(2);
            TotalSumm = iTotalSum.CurrencyFormat(16, 2);
            // The discount total is summed over kept rows and followed by the currency unit name.
            var totalDiscountSum = ItemList.Select(row => row.DiscountSum).Sum().RoundAs(2);
            TotalDiscountSum = totalDiscountSum.CurrencyFormat(16, 2) + " " + _mCurr.UnitName;
            
            // A second line with the document's VAT amount is added under TotalSumm for every VAT
            // type except "3". This matches the two-line total label chosen above.
            switch (_doc.VATType.Trim())
            {
                case "3":
                    break;

                default:
                    TotalSumm = TotalSumm + "\r" + _doc.SummVAT.RoundAs(2).CurrencyFormat(16, 2);
                    break;

            }

            // Time is the moment the template was built, not a value taken from the document.
            Time = DateTime.Now.ToString("HH:mm:ss");
            // The total is written in words twice: once with the document currency's unit and cent
            // names, and once with the Dram and Luma resource names whatever the currency.
            SummInWords = Summ.STOC(_mCurr.UnitName, _mCurr.CentName, true, true);
            SummInWordsAMD = Summ.STOC(Common.Resources.Dram, Common.Resources.Luma, true, true);

            return this;
        }

        /// <summary>
        /// Converts one document row into a grid row. It takes the number from the running counter,
        /// the texts from the material cache and the amounts from the row. It does not change the
        /// counter; ConstructTemplate advances it.
        /// </summary>
        private MTBillGridRow BuildListRow(QuataVik.SME.Trade.Common.Models.Documents.MTReturnFromCustomerBase.MTRetFromCustSpecificationRow row)
        {
            MTBillGridRow rowInstane = new MTBillGridRow
            {
                RowNumber = _iRowNumber,
                Storage = row.Storage,
                Code = row.ItemCode,
                BarCode = row.BarCode,
                RowDescription = row.RowDescription
            };

            // When the material is not in the cache, Description, CPACode, FullNameDir, NameDir
            // and the check code and name stay unset.
            var rowItemCacheRow = _tradeCacheService.Material.GetItem(row.ItemCode, false);
            if (rowItemCacheRow != null)
            {
                rowInstane.Description = rowItemCacheRow.Description.Trim();
                rowInstane.CPACode = rowItemCacheRow.CPACode;
                // The full name comes first from the row, then from the cached full caption, and
                // finally from the plain caption.
                if (string.IsNullOrWhiteSpace(row.FullName))
                {
                    rowInstane.FullNameDir = string.IsNullOrWhiteSpace(rowItemCacheRow.FullCaption) ? rowItemCacheRow.Caption : rowItemCacheRow.FullCaption.Trim();
                }
                else
                {
                    rowInstane.FullNameDir = row.FullName.Trim();
                }
                rowInstane.NameDir = rowItemCacheRow.Caption.Trim();
                rowInstane.CodeForECR = ECRHelpers.GetItemCode(_asECRCheckItemCode, rowItemCacheRow);
                rowInstane.NameForECR = ECRHelpers.GetItemName(_asECRCheckItemName, rowItemCacheRow, row.ItemName);
            }

            rowInstane.Name = row.ItemName;
            rowInstane.Quantity = row.Quantity.Value.RoundAs(3);
            rowInstane.UnitCode = row.UnitCode;
            rowInstane.UnitBrief = row.UnitBrief;
            // A null VAT flag counts as false.
            rowInstane.VAT = Convert.ToBoolean(row.VAT.HasValue && row.VAT.Value);
            rowInstane.Summ = row.Summa.Value;
            rowInstane.DiscountPercent = row.Discount.Value;
            rowInstane.DiscountSum = row.DiscountSumma.Value;
            rowInstane.UsedBonus = row.UsedBonus.Value;
            rowInstane.AccumulatedBonus = row.AccumulatedBonus.Value;

            // The zero test uses the quantity after RoundAs(3), but the division uses the
            // unrounded quantity. For example, a sum of 100 over 3 units gives a discount price of
            // about 33.33. Price and DiscountPrice stay unset when the quantity is zero.
            if (rowInstane.Quantity != 0)
            {
                rowInstane.DiscountPrice = (row.Summa.Value / row.Quantity.Value).RoundAs(2);
                rowInstane.Price = row.Price.Value;
            }

            return rowInstane;
        }

        /// <summary>
        /// Appends one line to each of the two parallel strings, so both must be extended together
        /// to keep labels and amounts aligned. Starting from null, a cash payment of 1500 gives a
        /// label line ending in a backtick and "\r", and an amount line of the formatted 1500, a
        /// space and the unit name.
        /// </summary>
        private void AddNewPaymentInPaymentsLabel(string paymentLabel, decimal sum)
        {
            PaymentsLabel = PaymentsLabel + paymentLabel + "`\r";
            Payments = Payments + sum.CurrencyFormat(16, 2) + " " + _mCurr.UnitName + "\r";
        }

        /// <summary>
        /// Puts this instance into a one-element BindingList as the report data source and returns
        /// DocNum. DocNum is set only by ConstructTemplate, so it is null if that method has not
        /// run.
        /// </summary>
        public override string InitXtraReportDataSource(ref object dataSource)
        {
            String parameterValue = String.Empty;
            var list = new BindingList<MTBillReturn>();
            if (this != null)
            {
                var mtBillBalance = (MTBillReturn)this;
                list.Add(mtBillBalance);
                parameterValue = mtBillBalance.DocNum;
            }

            dataSource = list;
            return parameterValue;
        }
        
        /// <summary>
        /// The attribute gives the template name, which can differ from the property name; here the
        /// flag is exposed as PrintExpenseJustifyingCheck.
        /// </summary>
        [PrintDataMember("PrintExpenseJustifyingCheck")]
        public bool PrintPartnerTinOnCheck { get; set; }

        [PrintDataMember("ECRCheck")]
        public ECRCheckInfo<MTBillGridRow> ECRCheck { get; set; }

        [PrintDataMember("Formula")]
        public FormulaEngine Formulas { get; set; }

        [PrintDataMember("Supplier")]
        public InvSupplierInfo Supplier { get; set; }
        [PrintDataMember("Buyer")]
        public InvBuyerInfo Buyer { get; set; }

        [PrintDataMember("Storage")]
        public StorageRow Storage { get; set; }
        [PrintDataMember("Cash")]
        public CashRow Cash { get; set; }

        [PrintDataMember("DocNumber")]
        public string DocNum { get; set; }

        [PrintDataMember("DocumentState")]
        public string DocState { get; set; }

        [PrintDataMember("DocNumWithBarCode")]
        public string DocNum_BarCode { get; set; }

        [PrintDataMember("DateWord")]
        public DateOnly DocDate { get; set; }

        [PrintDataMember("DateInWords")]
        public string DocDateToSymbol { get; set; }
        

        [PrintDataMember("Curr")]
        public string Curr { get; set; }

        [PrintDataMember("Comment")]
        public string Comment { get; set; }

        [PrintDataMember("DocOwner")]
        public string Owner { get; set; }

        [PrintDataMember("TotalSum")]
        public string TotalSumm { get; set; }

        [PrintDataMember("Summa")]
        public decimal Summ { get; set; }
        [PrintDataMember("Summa1")]
        public string Summ1 { get; set; }

        [PrintDataMember("SalesConsultant")]
        public CodeCaption SalesConsultant { get; set; }

        [PrintDataMember("DocumentsTotalLabel")]
        public string DocumentsTotalLabel { get; set; }

        [PrintDataMember("CashPaymentForPrint")]
        public decimal SummCash { get; set; }
        [PrintDataMember()]
        public decimal SummPlCart { get; set; }
        [PrintDataMember()]
        public decimal SummCredit { get; set; }
        
        [PrintDataMember()]
        public decimal SummPayByPrePayment { get; set; }

        [PrintDataMember()]
        public decimal SummPayByBonus { get; set; }
        [PrintDataMember()]
        public decimal SummAccumulatedByBonus { get; set; }
        [PrintDataMember("CurrentBonusRemain")]
        public decimal CurrentBonusRemain { get; set; }
        [PrintDataMember("AddedBonus")]
        public decimal SumAddedBonus { get; set; }
        [PrintDataMember("TotalBonus")]
        public decimal TotalBonus { get; set; }
        [PrintDataMember("Discount")]
        public string TotalDiscountSum { get; set; }

        [PrintDataMember("Bonuses")]
        public string Bonuses { get; set; }
        [PrintDataMember("BonusesLabelForPrint")]
        public string BonusesLabel { get; set; }
        [PrintDataMember("PaymentsForPrint")]
        public string Payments { get; set; }
        [PrintDataMember("PaymentsLabelForPrint")]
        public string PaymentsLabel { get; set; }

        [PrintDataMember("UserDescription")]
        public string UserDescription { get; set; }
        [PrintDataMember("Time")]
        public string Time { get; set; }

        /// <summary>
        /// Only non-deleted rows, numbered consecutively from 1.
        /// </summary>
        [PrintDataMember("ItemList", typeof(MTBillGridRow))]
        public BindingList<MTBillGridRow> ItemList { get; set; }
        /// <summary>
        /// All document rows, deleted ones included, in document order; deleted rows share the
        /// number of the next kept row.
        /// </summary>
        [PrintDataMember("ItemListWithDeletedRows")]
        public BindingList<MTBillGridRow> ItemListWithDeleted { get; set; }
        [PrintDataMember("ItemListWithParty")]
        public BindingList<MTBillGridRow> PartyList { get; set; }

        [PrintDataMember("RowCount")]
        public int RowCount { get; set; }

        [PrintDataMember("SummaChange")]
        public decimal ChangeSum { get; set; }
        [PrintDataMember("SummaChange1")]
        public string ChangeSum1 { get; set; }
        [PrintDataMember("ECRBaseCheckNum")]
        public string BaseDocECRNum { get; set; }
        [PrintDataMember("ECRBasePrePaymentCheckNum")]
        public string BaseDocPrePaymentECRNum { get; set; }
        [PrintDataMember("PrepaymentOutCash")]
        public decimal PrePaymentCashOutAmount { get; set; }
        [PrintDataMember("PrepaymentOutByCard")]
        public decimal PrePaymentCardOutAmount { get; set; }
        [PrintDataMember("PrepaymentTotalOut")]
        public decimal PrePaymentTotalOutAmount { get; set; }
        
        [PrintDataMember()]
        public string SummInWords { get; set; }
        
        [PrintDataMember()]
        public string SummInWordsAMD { get; set; }
    }
}
