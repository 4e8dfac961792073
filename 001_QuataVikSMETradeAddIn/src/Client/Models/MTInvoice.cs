using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    /// <summary>
    /// Счет-фактура выданный
    /// </summary>
    [ComVisible(true)]
    [Guid("43B17EE2-F9BD-44F7-A799-381818F60E0A")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MTInvoice : ExchangeBase
    {
        /// <summary>
        /// Дата документа
        /// </summary>
        public DateTime DocumentDate { get; set; } = new DateTime();
        /// <summary>
        /// № документа
        /// </summary>
        public string DocumentNumber { get; set; } = string.Empty;
        /// <summary>
        /// Код контрагента
        /// </summary>
        public string BuyerCode { get; set; } = string.Empty;
        /// <summary>
        /// Код договора контрагента
        /// </summary>
        public string Contract { get; set; } = string.Empty;
        /// <summary>
        /// № учетной книги продавца
        /// </summary>
        public string SupplierBookNumber { get; set; } = string.Empty;
        /// <summary>
        /// Стр./стр. № учетной книги продавца
        /// </summary>
        public int SupplierBookPage { get; set; }
        /// <summary>
        /// Строка № учетной книги продавца
        /// </summary>
        public int SupplierBookRow { get; set; }
        /// <summary>
        /// Вид экспортной операции 
        /// </summary>
        public string TaxExportType { get; set; } = string.Empty;
        /// <summary>
        /// Серия ЭСЧФ
        /// </summary>
        public string TaxInvoiceSeries { get; set; } = string.Empty;
        /// <summary>
        /// Номер ЭСЧФ
        /// </summary>
        public string TaxInvoiceNumber { get; set; } = string.Empty;
        /// <summary>
        /// Дата ЭСЧФ
        /// </summary>
        public DateTime? TaxInvoiceDate { get; set; } = new DateTime?();
        /// <summary>
        /// Продавец
        /// </summary>
        public string SalesConsultant { get; set; } = string.Empty;
        /// <summary> 
        /// Комментарий
        /// </summary>
        public string Comment { get; set; } = string.Empty;
        /// <summary>
        /// Продавец
        /// </summary>
        public string SupplierName { get; set; } = string.Empty;
        /// <summary>
        /// Продавец: Юридический адрес
        /// </summary>
        public string SupplierLegalAddress { get; set; } = string.Empty;
        /// <summary>
        /// Продавец: Адрес места осуществления деятельности
        /// </summary>
        public string SupplierBusinessAddress { get; set; } = string.Empty;
        /// <summary>
        /// Продавец: Расчетный счет
        /// </summary>
        public string SupplierSettlementAccount { get; set; } = string.Empty;
        /// <summary>
        /// Продавец: УНП
        /// </summary>
        public string SupplierTaxCode { get; set; } = string.Empty;
        /// <summary>
        /// Продавец: Могущее подписать должность
        /// </summary>
        public string SupplierManagerPost { get; set; } = string.Empty;
        /// <summary>
        /// Продавец: Могущее подписать ФИО
        /// </summary>
        public string SupplierManagerName { get; set; } = string.Empty;
        /// <summary>
        /// Продавец: Главный бухгалтер: Должность
        /// </summary>
        public string SupplierChiefAccountantPost { get; set; } = string.Empty;
        /// <summary>
        /// Продавец: Главный бухгалтер
        /// </summary>
        public string SupplierChiefAccountantName { get; set; } = string.Empty;
        /// <summary>
        /// Покупатель
        /// </summary>
        public string BuyerName { get; set; } = string.Empty;
        /// <summary>
        /// Покупатель: Юридический адрес
        /// </summary>
        public string BuyerLegalAddress { get; set; } = string.Empty;
        /// <summary>
        /// Покупатель: Адрес места осуществления деятельности
        /// </summary>
        public string BuyerBusinessAddress { get; set; } = string.Empty;
        /// <summary>
        /// Покупатель: Расчетный счет
        /// </summary>
        public string BuyerSettlementAccount { get; set; } = string.Empty;
        /// <summary>
        /// Покупатель: УНП
        /// </summary>
        public string BuyerTaxCode { get; set; } = string.Empty;
        /// <summary>
        /// Покупатель: Могущее подписать должность
        /// </summary>
        public string BuyerManagerPost { get; set; } = string.Empty; // BuyerManagerPost string
        /// <summary>
        /// Покупатель: Могущее подписать ФИО
        /// </summary>
        public string BuyerManagerName { get; set; } = string.Empty; // BuyerManagerName string
        /// <summary>
        /// Покупатель: Главный бухгалтер: Должность
        /// </summary>
        public string BuyerChiefAccountantPost { get; set; } = string.Empty; // BuyerChiefAccountantPost string
        /// <summary>
        /// Покупатель: Главный бухгалтер
        /// </summary>
        public string BuyerChiefAccountantName { get; set; } = string.Empty; // BuyerChiefAccountantName string
        /// <summary>
        /// Покупатель: Государственный регистрационный номер
        /// </summary>
        public string BuyerStateRegisterNumber { get; set; } = string.Empty; // BuyerStateRegisterNumber string
        /// <summary>
        /// Unlike its neighbours this property is initialised with "" rather than string.Empty;
        /// both are the same empty string, so a COM client reads an empty value until it is set.
        /// </summary>
        public string BuyerIDDocType { get; set; } = "";
        /// <summary>
        /// Покупатель: Серия и номер паспорта
        /// </summary>
        public string BuyerPassportNumber { get; set; } = string.Empty;
        /// <summary>
        /// Код валюты документа
        /// </summary>
        public string CurrencyCode { get; set; } = string.Empty;
        /// <summary>
        /// Курс валюты документа
        /// </summary>
        public decimal CurrencyExchangeRate { get; set; } = decimal.Zero;
        /// <summary>
        /// Кратность валюты документа
        /// </summary>
        public decimal CurrencyExchangeBase { get; set; } = decimal.Zero;
        /// <summary>
        /// Тип НДС
        /// </summary>
        public string VATType { get; set; } = string.Empty;
        /// <summary>
        /// Тип Цен
        /// </summary>
        public string PriceType { get; set; } = string.Empty;
        /// <summary>
        /// Тип цены
        /// </summary>
        public string PricesTypes { get; set; } = string.Empty;
        /// <summary>
        /// Склад
        /// </summary>
        public string Storage { get; set; } = string.Empty;
        /// <summary>
        /// Скидка (%)
        /// </summary>
        public decimal DiscountPercent { get; set; } = decimal.Zero;
        /// <summary>
        /// Вид типа цены скидки
        /// </summary>
        public string DiscountPriceType { get; set; } = string.Empty;
        /// <summary>
        /// Партнер  «как ИП»
        /// </summary>
        public decimal PartnerAmount { get; set; } = decimal.Zero;
        /// <summary>
        /// Выручка
        /// </summary>
        public decimal TotalAmount { get; set; } = decimal.Zero;
        /// <summary>
        /// Начисленный НДС
        /// </summary>
        public decimal AmountVAT { get; set; } = decimal.Zero;
        /// <summary>
        /// Код субконто    (ISN_Parent) (ПБОЮЛ)
        /// </summary>
        public string ISN { get; set; } = string.Empty;
        /// <summary>
        /// Базовый (авансовый) документ
        /// </summary>
        public string BaseISN { get; set; } = string.Empty;
        /// <summary>
        /// Продавец: Дополнительные данные
        /// </summary>
        public string SupplierAdditionalData { get; set; } = string.Empty;
        /// <summary>
        /// Покупатель: Дополнительные данные
        /// </summary>
        public string BuyerAdditionalData { get; set; } = string.Empty;
        /// <summary>
        /// Способ доставки
        /// </summary>
        public string BuyerShippingMethod { get; set; } = string.Empty;
        /// <summary>
        /// От кого (временно)
        /// </summary>
        public string ByWhomFIO { get; set; } = string.Empty;
        /// <summary>
        /// Документ одобрения Номер
        /// </summary>
        public string CredentialNumber { get; set; } = string.Empty;
        /// <summary>
        /// Документ одобрения Дата
        /// </summary>
        public DateTime? CredentialDate { get; set; } = new DateTime?();

        /// <summary>
        /// Stays null until the first AddRow call, so a document with no rows keeps a null
        /// Specification rather than an empty list. Readers must check for null before iterating.
        /// </summary>
        public List<MTInvoiceSpecificationRow> Specification { get; set; } = null;

        /// <summary>
        /// Kept public and parameterless because COM activation can only create the object through
        /// a default constructor.
        /// </summary>
        public MTInvoice()
        {
        }

        /// <summary>
        /// Adds one new row with all-default fields and returns it so the caller can fill it in
        /// place. Every call appends a fresh row and never reuses an existing one, so calling it
        /// twice gives two rows.
        /// </summary>
        public MTInvoiceSpecificationRow AddRow()
        {
            // Creates the list lazily on the first call. This keeps Specification null for
            // documents that never get rows.
            if (Specification == null)
                Specification = new List<MTInvoiceSpecificationRow>();

            // The row is added before any field is set, so later edits through the returned
            // reference change the row already in the list.
            var row = new MTInvoiceSpecificationRow();
            Specification.Add(row);

            return row;
        }

    }
}
