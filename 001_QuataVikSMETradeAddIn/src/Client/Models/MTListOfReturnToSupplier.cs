using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    /// <summary>
    /// Row of a return to a supplier. It carries both purchase values (Price, Amount) and sale
    /// values (SalePrice, SaleAmount), and none of them is computed from another here. With
    /// AutoDual the property order is part of the COM layout.
    /// </summary>
    [ComVisible(true)]
    [Guid("ECD69914-DAAF-473A-8FC8-F74C2239E50B")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MTRetToSupSpecificationRow
    {
        /// <summary> 
        /// Код
        /// </summary>
        public string Code { get; set; } = string.Empty;
        /// <summary>
        /// Количество
        /// </summary>
        public decimal Quantity { get; set; } = decimal.Zero;
        /// <summary>
        /// Цена
        /// </summary>
        public decimal Price { get; set; } = decimal.Zero;
        /// <summary>
        /// Сумма
        /// </summary>
        public decimal Amount { get; set; } = decimal.Zero;
        /// <summary>
        /// Цена скидки
        /// </summary>
        public decimal Discount { get; set; } = decimal.Zero;
        /// <summary>
        /// дисконтная цена
        /// </summary>
        public decimal DiscountPrice { get; set; } = decimal.Zero;
        /// <summary>
        /// Цена продажи
        /// </summary>
        public decimal SalePrice { get; set; } = decimal.Zero;
        /// <summary>
        /// Сумма продажи
        /// </summary>
        public decimal SaleAmount { get; set; } = decimal.Zero;
        /// <summary> 
        /// Ед. изм.
        /// </summary>
        public string Unit { get; set; } = string.Empty;
        /// <summary> 
        /// Признак НДС
        /// </summary>
        public bool VAT { get; set; } = false;
        /// <summary> 
        /// Партия
        /// </summary>
        public string PartyMethod { get; set; } = string.Empty;
        /// <summary> 
        /// Склад
        /// </summary>
        public string Storage { get; set; } = string.Empty;

        /// <summary>
        /// Null until assigned. No method here creates it.
        /// </summary>
        public List<QuantityUnitPart> UnitList { get; set; } = null;
    }

    /// <summary>
    /// Список Возврат Поставщику
    /// </summary>
    [ComVisible(true)]
    [Guid("415AFA9B-48E0-41AB-A75F-6B5E94CE624C")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MTReturnToSupplier : ExchangeBase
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
        public string PartnerCode { get; set; } = string.Empty;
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
        /// Комментарий
        /// </summary>
        public string Comment { get; set; } = string.Empty;
        /// <summary>
        /// Продавец
        /// </summary>
        public string SalesConsultant { get; set; } = string.Empty;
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
        /// Склад
        /// </summary>
        public string Storage { get; set; } = string.Empty;
        /// <summary>
        /// Процент скидки
        /// </summary>
        public decimal DiscountPercent { get; set; } = decimal.Zero;
        /// <summary>
        /// Партнер  «как ИП»
        /// </summary>
        public decimal PartnerAmount { get; set; } = decimal.Zero;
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
        /// Базовый индентификатор
        /// </summary>
        public string BaseISN { get; set; } = string.Empty;

        /// <summary>
        /// Null until the first AddRow call. Readers must check for null.
        /// </summary>
        public List<MTRetToSupSpecificationRow> Specification { get; set; } = null;

        /// <summary>
        /// Конструктор
        /// </summary>
        public MTReturnToSupplier()
        {
        }

        /// <summary>
        /// Добавить строку
        /// </summary>
        public MTRetToSupSpecificationRow AddRow()
        {
            // Lazy creation keeps Specification null for a return that has no rows.
            if (Specification == null)
                Specification = new List<MTRetToSupSpecificationRow>();

            // Each call adds a separate row. Repeated calls never reuse an existing one.
            var row = new MTRetToSupSpecificationRow();
            // The row is added before it is returned, so the caller fills it in place.
            Specification.Add(row);

            return row;
        }
    }
}
