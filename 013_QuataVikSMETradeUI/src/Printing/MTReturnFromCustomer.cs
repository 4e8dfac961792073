/*
 * Turns a customer-return document into the flat values a print template reads. The constructor
 * keeps the document and resolves two cache services from the shared service provider.
 * ConstructTemplate must run before printing: it fills the fields from the document and cache
 * lookups, and it is the only place _curr is set, which the payment lines and Summ1 need.
 * BuildListRow makes one grid row per document row. InitXtraReportDataSource then hands the report
 * a one-item list holding this model and returns its document number.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Printing;
using QuataVik.SME.Core.UI.Caches;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.Cache;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using static QuataVik.SME.Common.Resources;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
    [PrintModel(PrintTemplateDocumentTypeSE.MTReturnFromCustomerConst)]
    public class MTReturnFromCustomer : TradeDocumentPrintWrapper
    {
        /// <summary>
        /// Set only by the two-argument constructor; the parameterless one leaves it and both cache
        /// services null, so ConstructTemplate needs an instance built with a document.
        /// </summary>
        private readonly Common.Models.Documents.MTReturnFromCustomer _doc;
        /// <summary>
        /// Resolved once per instance; partner and material lookups use _tradeCacheService, while
        /// employee, storage and cash desk lookups go through TradeSettings.TradeCacheService
        /// instead.
        /// </summary>
        protected readonly CoreCacheService _coreCacheService;
        protected readonly TradeCacheService _tradeCacheService;
        /// <summary>
        /// Information about the currency of the document
        /// </summary>
        private CurrenciesCacheRow _curr;
        public MTReturnFromCustomer()
        { }

        /// <summary>
        /// GetRequiredService throws if either cache service is not registered with the provider.
        /// </summary>
        public MTReturnFromCustomer(Common.Models.Documents.MTReturnFromCustomer doc, TemplatesCacheRow template)
            : base(template)
        {
            _doc = doc;
            _coreCacheService = Core.UI.Settings.ServiceProvider.GetRequiredService<CoreCacheService>();
            _tradeCacheService = Core.UI.Settings.ServiceProvider.GetRequiredService<TradeCacheService>();
        }

        /// <summary>
        /// Order matters here: _curr is read before the payment lines and Summ1, which both append
        /// its unit name.
        /// </summary>
        public override DocumentPrintWrapper ConstructTemplate()
        {
            this.DocNum = _doc.DocNum.Trim();
            this.DocDate = _doc.DocDate;
            this.Curr = _doc.CurrCode;
            this._curr = _coreCacheService.Currency.GetItem(_doc.CurrCode);
            // The stored state value is turned into its display caption through the smart enum.
            this.DocState = Common.SmartEnums.DocumentStateSE.FromValue(_doc.State).Caption;

            #region SalesConsultant
            // The code is kept even when no employee is found, so the template then gets a code
            // with no name.
            this.SalesConsultant = new CodeCaption { Code = _doc.SalesConsultant };
            if (!string.IsNullOrWhiteSpace(_doc.SalesConsultant))
            {
                var operatorRow = TradeSettings.TradeCacheService.Employee.GetItem(_doc.SalesConsultant);
                if (null != operatorRow)
                    this.SalesConsultant.Name = operatorRow.Caption.Trim();
            }
            #endregion

            #region Payments
            // Both return amounts are rounded to two places before the payment section below tests
            // them against zero.
            this.SummCash += _doc.ECRReturnByCashSum.RoundAs(2);
            this.SummPlCart = _doc.ECRReturnByCardSum.RoundAs(2);
            #endregion

            this.Comment = _doc.Comment;
            this.Owner = _doc.Owner;

            #region DocumentTotal

            var vatType = _doc.VATType.Trim();
            // The trimmed VAT type picks the total label. "3" gives the total caption alone. "4"
            // adds a second line of 0.00 and the VAT caption. "2" adds the VAT-included caption.
            // Any other code adds the VAT parameter in #,##0.00 form, so a value of 20 prints as
            // 20.00.
            switch (vatType)
            {
                case "3":
                    DocumentsTotalLabel = DocumentsInvoiceItogo;
                    break;
                case "4":
                    DocumentsTotalLabel = DocumentsInvoiceItogo + "\r" + string.Format("{0:#,##0.00}", 0) + DocumentsInvoiceVAT;
                    break;
                case "2":
                    DocumentsTotalLabel = DocumentsInvoiceItogo + "\r" + QuataVik.SME.Trade.Common.Resources.DocumentsInvoiceVATIn;
                    break;
                default:
                    DocumentsTotalLabel = DocumentsInvoiceItogo + "\r" + string.Format("{0:#,##0.00}", Core.UI.Settings.ParametersService.VAT()) + DocumentsInvoiceVAT;
                    break;
            }
            #endregion

            #region Payments
            // A line is added only for a nonzero amount, and cash always comes before card, so a
            // cash-only return prints one line.
            if (SummCash != 0)
            {
                AddNewPaymentInPaymentsLabel(QuataVik.SME.Trade.Common.Resources.CashPaymentForPrint, SummCash);
            }
            if (SummPlCart != 0)
            {
                AddNewPaymentInPaymentsLabel(QuataVik.SME.Trade.Common.Resources.PlasticCartPaymentDialog, SummPlCart);
            }
            #endregion

            #region Storage
            // _doc.Storage is trimmed before the blank test, so it must not be null; a blank code
            // leaves Storage null, and a code not in the cache prints as the bare trimmed code.
            if (!string.IsNullOrWhiteSpace(_doc.Storage.Trim()))
            {
                this.Storage = new StorageRow();
                var storage = TradeSettings.TradeCacheService.Storage.GetItem(_doc.Storage);
                if (storage != null)
                {
                    this.Storage.Code = storage.Code;
                    this.Storage.Caption = storage.Caption;
                    this.Storage.Address = storage.Address;
                    this.Storage.Response = storage.Response;
                }
                else
                {
                    this.Storage.Code = _doc.Storage.Trim();
                }
            }
            #endregion

            #region Cash
            // Same pattern as storage: a blank cash desk leaves Cash null, and an unknown code
            // prints as the code with no caption.
            if (!string.IsNullOrWhiteSpace(_doc.CashDesk.Trim()))
            {
                this.Cash = new CashRow();
                var cash = TradeSettings.TradeCacheService.Cash.GetItem(_doc.CashDesk);
                if (cash != null)
                {
                    this.Cash.Code = cash.Code;
                    this.Cash.Caption = cash.Caption;
                }
                else
                {
                    this.Cash.Code = _doc.CashDesk.Trim();
                }
            }
            #endregion

            this.BaseDocECRNum = _doc.ECRBaseCheckNum;

            #region Supplier
            // The partner is found by ID unless PartnerID is -1, which switches to the contract
            // group's partner code; if neither lookup finds a row, Supplier stays unset.
            if (!string.IsNullOrWhiteSpace(_doc.PartnerContractGroup.PartnerCode))
            {
                PartnerCacheRow partner = null;
                if (_doc.PartnerID == -1)
                {
                    partner = _tradeCacheService.Partner.GetItem(_doc.PartnerContractGroup.PartnerCode);
                }
                else
                {
                    partner = _tradeCacheService.Partner.GetItemById(_doc.PartnerID);
                }
                if (partner != null)
                {
                    // FullName takes FullCaption, or Caption when FullCaption is blank, without
                    // trimming; the other text fields are trimmed.
                    this.Supplier = new PartnerInfo
                    {
                        FullName = string.IsNullOrWhiteSpace(partner.FullCaption) ? partner.Caption : partner.FullCaption,
                        Name = partner.Caption.Trim(),
                        TaxCode = partner.TaxCode.Trim(),
                        Passport = partner.Passport.Trim(),
                        PhoneNumber = partner.Phone.Trim(),
                        SettlementAccount = partner.SettlAcc.Trim(),
                        StateRegNumber = partner.PartStateRegister.Trim(),
                        Address = partner.Address.Trim(),
                        BusAddress = partner.BusinessAddress.Trim(),
                        ManagerName = partner.ManagerFIO.Trim(),
                        ManagerPost = partner.ManagerPost.Trim(),
                        ChiefAccountantFIO = partner.ChiefaccFIO.Trim(),
                        ChiefAccountantPost = partner.ChiefaccPost.Trim(),
                        Code = partner.PartCode
                    };
                }
            }
            #endregion

            #region List
            var row = new MTReturnFromCustomerGridRow();
            // MTList is rebuilt on each call, one row per document row in document order, and
            // RowCount then mirrors its length.
            MTList = new BindingList<MTReturnFromCustomerGridRow>();

            foreach (var itemGoods in _doc.MTList)
            {
                row = BuildListRow(itemGoods);
                MTList.Add(row);
            }
            #endregion
            RowCount = MTList.Count;

            // Summ is read with .Value, so the document sum must be set; Summ1 is the same rounded
            // sum as text with the currency unit name after it.
            this.Summ = _doc.Summ.Value.RoundAs(2);
            this.Summ1 = _doc.Summ.Value.RoundAs(2).CurrencyFormat() + " " + _curr.UnitName;
            // TotalSumm is summed from the built rows, not taken from the document sum. For every
            // VAT type but "3" it gets a second line with the document's VAT sum, matching the
            // two-line label chosen above.
            this.TotalSumm = MTList.Select(row => row.Summ).Sum().RoundAs(2).CurrencyFormat();
            if (vatType != "3") this.TotalSumm = this.TotalSumm + "\r" + _doc.SummVAT.RoundAs(2).CurrencyFormat();
            // The time printed is the local clock at build time, not a time stored on the
            // document.
            this.Time = System.DateTime.Now.ToString("HH:mm:ss");

            return this;
        }

        /// <summary>
        /// Starts from the row's code, bar code and description; a material found in the cache then
        /// replaces the description and supplies CPACode and the names, while an unknown item keeps
        /// the row's description and gets no names.
        /// </summary>
        private MTReturnFromCustomerGridRow BuildListRow(MTReturnFromCustomerBase.MTRetFromCustSpecificationRow row)
        {
            var newRow = new MTReturnFromCustomerGridRow()
            {
                Code = row.ItemCode,
                BarCode = row.BarCode,
                RowDescription = row.RowDescription
            };

            #region Material
            var material = _tradeCacheService.Material.GetItem(row.ItemCode);
            if (material != null)
            {
                newRow.RowDescription = material.Description.Trim();
                newRow.CPACode = material.CPACode;
                // A full name entered on the document row wins; otherwise FullCaption is used, or
                // Caption when FullCaption is blank.
                if (string.IsNullOrWhiteSpace(row.FullName))
                {
                    newRow.FullName = string.IsNullOrWhiteSpace(material.FullCaption) ? material.Caption : material.FullCaption.Trim();
                }
                else
                {
                    newRow.FullName = row.FullName.Trim();
                }
                newRow.Name = material.Caption.Trim();
            }
            #endregion
            // Quantity, Summa and Discount are read with .Value, so each must be set on the row;
            // an unset VAT flag becomes false.
            newRow.Quantity = row.Quantity.Value;
            newRow.UnitBrief = row.UnitBrief;
            newRow.VAT = Convert.ToBoolean(row.VAT.HasValue && row.VAT.Value);
            newRow.Summ = row.Summa.Value;
            newRow.Discount = row.Discount.Value;
            return newRow;
        }
        /// <summary>
        /// Appends one line to each of two parallel strings, so the nth label matches the nth
        /// amount; the label also gets a backtick before its carriage return, and the amount gets
        /// the currency unit name.
        /// </summary>
        private void AddNewPaymentInPaymentsLabel(string paymentLabel, decimal sum)
        {
            this.PaymentsLabel = this.PaymentsLabel + paymentLabel + "`\r";
            this.Payments = this.Payments + sum.CurrencyFormat() + " " + _curr.UnitName + "\r";
        }

        /// <summary>
        /// Wraps this model in a one-item BindingList as the report's data source and returns
        /// DocNum, which stays null until ConstructTemplate has run.
        /// </summary>
        public override string InitXtraReportDataSource(ref object dataSource)
        {
            var documentNumber = string.Empty;
            var list = new BindingList<MTReturnFromCustomer>();
            if (this != null)
            {
                var r1 = this;
                list.Add(r1);
                documentNumber = r1.DocNum;
            }

            dataSource = list;
            return documentNumber;
        }

        #region Properties

        [PrintDataMember("Formula")]
        public FormulaEngine Formulas { get; set; }

        [PrintDataMember("Company")]
        public CompanyRequisites Company { get; set; }
        /// <summary>
        /// "Պարտադիր է համարի պարտադիր դաշտը
        ///Sinknch.Partadir e hamari partadir dashty"
        /// </summary>
        [PrintDataMember("DocNumber")]
        public string DocNum { get; set; }

        [PrintDataMember("DocumentState")]
        public string DocState { get; set; }

        /// <summary>
        /// "Փաստաթղթի ստեղծման ամսաթիվ
        ///Sinknch.Pastatght.steghcman amsathiv"
        /// </summary>
        [PrintDataMember("DateWord")]
        public DateOnly DocDate { get; set; }

        /// <summary>
        /// "Մատակարար
        ///Sinknch.Matakar"
        /// </summary>
        [PrintDataMember("Supplier")]
        public PartnerInfo Supplier { get; set; }

        /// <summary>
        /// Holds only the raw currency code; the unit name in the sum text comes from _curr
        /// instead.
        /// </summary>
        [PrintDataMember("Curr")]
        public string Curr { get; set; }

        /// <summary>
        /// "Ապրանքագրի համարը
        ///Sinknch.Aprangragri hamary"
        /// </summary>
        [PrintDataMember("InvoiceNumber")]
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// "Պահեստ
        ///Sinknch.Pahest"
        /// </summary>
        [PrintDataMember("Storage")]
        public StorageRow Storage { get; set; }

        /// <summary>
        /// "Դրամարկղ
        ///Sinknch.Dramark"
        /// </summary>
        [PrintDataMember("Cash")]
        public CashRow Cash { get; set; }

        /// <summary>
        /// "Քանակի գումարը
        ///Sinknch.Qanaki gumar"
        /// </summary>
        [PrintDataMember("TotalQty", DecimalPrecisionType.Quantity)]
        public decimal TotalQty { get; set; }

        /// <summary>
        /// "Գումարի գումարը
        ///Sinknch.Gumari gumar"
        /// </summary>
        [PrintDataMember("TotalCost")]
        public decimal TotalCost { get; set; }

        [PrintDataMember("SumWithoutVAT")]
        public decimal TotalSummWithOutVAT { get; set; }

        /// <summary>
        /// Kept as a string because it can hold two lines: the row total and the VAT sum.
        /// </summary>
        [PrintDataMember("TotalSum")]
        public string TotalSumm { get; set; }

        [PrintDataMember("Discount")]
        public string TotalDiscountSum { get; set; }

        /// <summary>
        /// Has the same line layout as TotalSumm: a second line for every VAT type except "3".
        /// </summary>
        [PrintDataMember("DocumentsTotalLabel")]
        public string DocumentsTotalLabel { get; set; }

        [PrintDataMember("Summa")]
        public decimal Summ { get; set; }

        [PrintDataMember("Summa1")]
        public string Summ1 { get; set; }

        /// <summary>
        /// "
        ///Sinknch."Օպերատոր
        ///Օպերատորի ԱՎ թիվ
        ///Օպերատորի անուն-ազգանուն-հայրանուն
        ///operator
        ///operatori AV tiv
        ///operatori anun->Sinknch.azganun-hayrnun"
        /// </summary>
        [PrintDataMember("SalesConsultant")]
        public CodeCaption SalesConsultant { get; set; }

        /// <summary>
        /// Built up by AddNewPaymentInPaymentsLabel; stays null when both payment sums are zero.
        /// </summary>
        [PrintDataMember("PaymentsForPrint")]
        public string Payments { get; set; }

        [PrintDataMember("PaymentsLabelForPrint")]
        public string PaymentsLabel { get; set; }

        [PrintDataMember("Mediator")]
        public string Mediator { get; set; }

        [PrintDataMember("Allower")]
        public string Allower { get; set; }

        [PrintDataMember("ChAccFIO")]
        public string ChiefAccountantFIO { get; set; }

        [PrintDataMember("Respons")]
        public string Respons { get; set; }

        [PrintDataMember("Trust")]
        public string Trust { get; set; }

        [PrintDataMember("Machine")]
        public string Machine { get; set; }

        [PrintDataMember("Comment")]
        public string Comment { get; set; }
        [PrintDataMember("DocOwner")]
        public string Owner { get; set; }

        /// <summary>
        /// "Կանխիկ վճարում
        ///Sinknch.Kanxik vcharum"
        /// </summary>
        [PrintDataMember("CashPaymentForPrint")]
        public decimal SummCash { get; set; }

        /// <summary>
        /// The card part of the return; unlike the other properties, its attribute gives no member
        /// name.
        /// </summary>
        [PrintDataMember]
        public decimal SummPlCart { get; set; }

        /// <summary>
        /// "
        ///Հիմքի կասային մեքենայի ապրանքային չեկի համարը
        ///Himqi kasain meqenayi aprangayin cheki hamary
        ///"
        /// </summary>
        [PrintDataMember("ECRBaseCheckNum")]
        public string BaseDocECRNum { get; set; }

        [PrintDataMember("Time")]
        public string Time { get; set; }

        [PrintDataMember("RowCount")]
        public int RowCount { get; set; }

        /// <summary>
        /// Besides the member name, the attribute names the row type the template reads from the
        /// list.
        /// </summary>
        [PrintDataMember("MTLIST", typeof(MTReturnFromCustomerGridRow))]
        public BindingList<MTReturnFromCustomerGridRow> MTList { get; set; }

        [PrintDataMember("ECRCheck")]
        public ECRCheckInfo<MTIncomeGridRow> ECRCheck { get; set; }

        #endregion Properties
    }
}
