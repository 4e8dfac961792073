using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    /// <summary>
    /// Uses the same row type as MTInvoice, so a change to MTInvoiceSpecificationRow affects both
    /// documents. With AutoDual the member order makes up the COM interface layout, so reordering
    /// or inserting properties shifts it for early-bound clients. The Guid must not change, or
    /// registered clients lose the class.
    /// </summary>
    [ComVisible(true)]
    [Guid("4C95C6A0-F355-4A81-85F4-086B63ED2087")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MTInvoiceRetail : ExchangeBase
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
        /// Склад
        /// </summary>
        public string Storage { get; set; } = string.Empty;
        /// <summary>
        /// Покупатель
        /// </summary>
        public string BuyerCode { get; set; } = string.Empty;

        /// <summary>
        /// Код договора контрагента
        /// </summary>
        public string Contract { get; set; } = string.Empty;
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
        /// Код валюты документа
        /// </summary>
        public string CurrencyCode { get; set; } = string.Empty;
        /// <summary>
        /// Тип НДС
        /// </summary>
        public string VATType { get; set; } = string.Empty;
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
        /// Initialised with "" rather than string.Empty; both are the same empty string.
        /// </summary>
        public string BuyerIDDocType { get; set; } = "";
        /// <summary>
        /// Покупатель: Серия и номер паспорта
        /// </summary>
        public string BuyerPassportNumber { get; set; } = string.Empty;
        /// <summary>
        /// Процент скидки
        /// </summary>
        public decimal DiscountPercent { get; set; } = decimal.Zero;
        /// <summary>
        /// Партнер  «как ИП»
        /// </summary>
        public decimal PartnerAmount { get; set; } = decimal.Zero;
        /// <summary>
        /// Сумма продажи 
        /// </summary>
        public decimal TotalAmount { get; set; } = decimal.Zero;
        /// <summary>
        /// Начисленный НДС
        /// </summary>
        public decimal AmountVAT { get; set; } = decimal.Zero;
        /// <summary>
        /// Базовый индентификатор
        /// </summary>
        public string BaseISN { get; set; } = string.Empty;
        /// <summary>
        /// Код субконто    (ISN_Parent) (ПБОЮЛ)
        /// </summary>
        public string ISN { get; set; } = string.Empty;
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
        /// Null until the first AddRow, so a retail document with no rows has no list at all.
        /// </summary>
        public List<MTInvoiceSpecificationRow> Specification { get; set; } = null;

        /// <summary>
        /// A public default constructor is required for COM to create the object.
        /// </summary>
        public MTInvoiceRetail()
        {
        }

        /// <summary>
        /// Appends a fresh default row on each call and returns it for the caller to fill. The list
        /// is created on the first call only.
        /// </summary>
        public MTInvoiceSpecificationRow AddRow()
        {
            // Lazily creates the list so untouched documents keep a null Specification.
            if (Specification == null)
                Specification = new List<MTInvoiceSpecificationRow>();

            // Each call adds a distinct row, so calling it repeatedly with the intent to edit one
            // row produces duplicates instead.
            var row = new MTInvoiceSpecificationRow();
            Specification.Add(row);

            return row;
        }

    }
}
