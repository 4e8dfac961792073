using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    /// <summary>
    /// Row of a customer return. With AutoDual the property order forms the COM interface layout,
    /// so append new members at the end, and keep the Guid fixed for registered clients.
    /// </summary>
    [ComVisible(true)]
    [Guid("87B6EB5D-3293-4768-9380-C2683741C876")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MTReturnFromCustomerSpecificationRow
    {
        /// <summary>
        /// Тип позиции
        /// </summary>
        public string ItemType { get; set; } = string.Empty;
        /// <summary>
        /// Склад
        /// </summary>
        public string Storage { get; set; } = string.Empty;
        /// <summary>
        /// Код
        /// </summary>
        public string Code { get; set; } = string.Empty;
        /// <summary>
        /// Ед. изм.
        /// </summary>
        public string Unit { get; set; } = string.Empty;
        /// <summary>
        /// Количество
        /// </summary>
        public decimal Quantity { get; set; } = decimal.Zero; // Quantity decimal
        /// <summary>
        /// Цена
        /// </summary>
        public decimal Price { get; set; } = decimal.Zero; // Price decimal
        /// <summary>
        /// Сумма
        /// </summary>
        public decimal Amount { get; set; } = decimal.Zero; // Amount decimal
        /// <summary>
        /// Скидка
        /// </summary>
        public decimal Discount { get; set; } = decimal.Zero; // Discount decimal
        /// <summary>
        /// Начальная цена
        /// </summary>
        public decimal BeginPrice { get; set; } = decimal.Zero; // BeginPrice decimal
        /// <summary>
        /// Базовая начальная сумма
        /// </summary>
        public decimal BeginAmount { get; set; } = decimal.Zero; // BeginAmount decimal
        /// <summary>
        /// Цена себестоимости
        /// </summary>
        public decimal CostPrice { get; set; } = decimal.Zero; // CostPrice decimal
        /// <summary>
        /// Цена себестоимости с НДС
        /// </summary>
        public decimal CostPriceVAT { get; set; } = decimal.Zero; // CostPriceVAT decimal
        /// <summary>
        /// Валютная цена себестоимости
        /// </summary>
        public decimal CurrCostPrice { get; set; } = decimal.Zero; // CurrCostPrice decimal
        /// <summary>
        /// Признак НДС
        /// </summary>
        public bool VAT { get; set; } = false; // VAT bool
        /// <summary>
        /// Срок годности 
        /// </summary>
        public DateTime? UseFulLife { get; set; } = null; // UseFulLife DateTime
        /// <summary>
        /// Сумма использованных бонусных баллов
        /// </summary>
        public decimal UsedBonus { get; set; } = decimal.Zero; // UsedBonus decimal
        /// <summary>
        /// Сумма начисленных бонусных баллов
        /// </summary>
        public decimal AccumulatedBonus { get; set; } = decimal.Zero; // AccumulatedBonus decimal
        /// <summary>
        /// Номер строки заказа ( Индентификатор (ISN) строки базового документа )
        /// </summary>
        public int BaseRowID { get; set; } = -1; // BaseRowID int

        /// <summary>
        /// These descriptive fields start as empty strings, so a COM client never receives null for
        /// them unless one is assigned explicitly.
        /// </summary>
        public string Country { get; set; } = string.Empty; // Country string
        public string Producer { get; set; } = string.Empty; // Producer string
        public string Property1 { get; set; } = string.Empty; // Property1 string
        public string Property2 { get; set; } = string.Empty; // Property2 string
        public string RowDescription { get; set; } = string.Empty; // RowDescription string
        /// <summary>
        /// Unlike its neighbours, this property has no trailing type note.
        /// </summary>
        public string DealType { get; set; } = string.Empty;

        /// <summary>
        /// Null until assigned. Readers must check for null before iterating.
        /// </summary>
        public List < QuantityUnitPart > UnitList { get; set; } = null;
    }

    /// <summary>
    /// This class has no COM attributes and no defaults, so all three properties are null until
    /// set. The base document date is a string, so it is not checked as a date when assigned.
    /// </summary>
    public class MTReturnFromCustomerRequestParams
    {
        /// <summary>
        ///	Тип Базового Документа
        /// </summary>
        public string BaseDocType { get; set; }
        /// <summary>
        ///	Дата Базового Документа
        /// </summary>
        public string BaseDocDate { get; set; }
        /// <summary>
        ///	Номер Базового Документа
        /// </summary>
        public string BaseDocNum { get; set; }
    }

    /// <summary>
    /// Список Возврат от покупателя
    /// </summary>
    [ComVisible(true)]
    [Guid("4641B6F2-EC6A-4697-AD5F-A11F3ABE3FB7")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MTReturnFromCustomer : ExchangeBase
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
        /// ВидДеятельности
        /// </summary>
        public string VATType { get; set; } = string.Empty;
        /// <summary>
        /// Партнер  «как ИП»
        /// </summary>
        public decimal PartnerAmount { get; set; } = decimal.Zero;
        /// <summary>
        /// Список Спецификации
        /// </summary>
        [ComVisible(false)]
        public List<MTReturnFromCustomerSpecificationRow> Specification { get; set; } = null;
        /// <summary>
        /// Тип Цен
        /// </summary>
        public string PriceType { get; set; } = string.Empty;
        /// <summary>
        /// Склад
        /// </summary>
        public string Storage { get; set; } = string.Empty;
        /// <summary>
        /// Документ Основание
        /// </summary>
        public string BaseISN { get; set; } = string.Empty;
        /// <summary>
        /// Код контрагента
        /// </summary>
        public string PartnerCode { get; set; } = string.Empty;
        /// <summary>
        /// Код договора контрагента
        /// </summary>
        public string Contract { get; set; } = string.Empty;
        /// <summary>
        /// Доверительное управление
        /// </summary>
        public string Trust { get; set; } = string.Empty;
        /// <summary>
        /// Продавец
        /// </summary>
        public string SalesConsultant { get; set; } = string.Empty;
        /// <summary> 
        /// Комментарий
        /// </summary>
        public string Comment { get; set; } = string.Empty;
        /// <summary>
        /// Передал
        /// </summary>
        public string Mediator { get; set; } = string.Empty;
        /// <summary>
        /// Сумма оплаты пластиковой картой ККМ
        /// </summary>
        public decimal ECRReturnByCardSum { get; set; } = decimal.Zero;
        /// <summary>
        /// Сумма наличных денег ККМ
        /// </summary>
        public decimal ECRReturnByCashSum { get; set; } = decimal.Zero;
        /// <summary>
        /// Сумма предоплаты представленной сертификатом ККМ
        /// </summary>
        public decimal ECRReturnByPrePaymentSum { get; set; } = decimal.Zero;

        #region ЭСЧФ Сommon

        /// <summary>
        /// Машиностроитель
        /// </summary>
        public string Machine { get; set; } = string.Empty;
        /// <summary>
        /// Главный бухгалтер Должность или Должность и ФИО
        /// </summary>
        public string ChiefAccountant { get; set; } = string.Empty;
        /// <summary>
        /// Разрешил
        /// </summary>
        public string Allower { get; set; } = string.Empty;
        /// <summary>
        /// Ответственный
        /// </summary>
        public string Response { get; set; } = string.Empty;

        /// <summary>
        /// № чека ККМ Обратной счет-фактуры
        /// </summary>
        public string ECRBaseCheckNumber { get; set; } = string.Empty;
        /// <summary>
        /// № чека ККМ счет-фактуры
        /// </summary>
        public string ECRReturnCheckNumber { get; set; } = string.Empty;
        /// <summary>
        /// № чека ККМ дополнительной счет-фактуры
        /// </summary>
        public string ECRCheckNumber { get; set; } = string.Empty;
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
        /// Серия базового документа
        /// </summary>
        public string BaseDocTaxInvoiceSeries { get; set; } = string.Empty;
        /// <summary>
        /// Номер базового документа
        /// </summary>
        public string BaseDocTaxInvoiceNumber { get; set; } = string.Empty;
        /// <summary>
        /// Дата базового документа
        /// </summary>
        public DateTime? BaseDocTaxInvoiceDate { get; set; } = new DateTime?();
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
        /// Покупатель: Главный бухгалтер
        /// </summary>
        public string BuyerChiefAccountantName { get; set; } = string.Empty; // BuyerChiefAccountantName string

        /// <summary>
        /// Покупатель: Иностранное лицо или иностранная организация, не осуществляющие деятельность на территории Республики Беларусь через постоянное представительство
        /// </summary>
        public bool BuyerForeign { get; set; } = false;
        /// <summary>
        /// Покупатель: Дополнительные данные
        /// </summary>
        public string BuyerAdditionalData { get; set; } = string.Empty;
        /// <summary>
        /// Покупатель: Способ доставки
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
        /// Признак (Подтверждает прием возвратных средств)
        /// </summary>
        public bool PaymentRefundAccepted { get; set; } = false;
        /// <summary>
        /// Касса Код
        /// </summary>
        public string CashDesk { get; set; } = string.Empty;
        /// <summary>
        /// Код смены кассира
        /// </summary>
        public string CashierShiftNumber { get; set; } = string.Empty; //  CashierShiftNumber string
        /// <summary>
        /// Пдратнер банка эквайера
        /// </summary>
        public string BankAcquiringPartner { get; set; } = string.Empty;
        /// <summary>
        /// Договор банка эквайера
        /// </summary>
        public string BankAcquiringContract { get; set; } = string.Empty;
        /// <summary>
        /// Код субконто    (ISN_Parent) (ПБОЮЛ)
        /// </summary>
        public string ISN { get; set; } = string.Empty;
        #endregion

        /// <summary>
        /// A public parameterless constructor lets COM create the object.
        /// </summary>
        public MTReturnFromCustomer()
        {
        }

        /// <summary>
        /// Specification is hidden from COM by ComVisible(false), so COM clients can add rows only
        /// through this method, and the returned row is the only handle they get on it. Each call
        /// appends a new row with BaseRowID set to -1.
        /// </summary>
        public MTReturnFromCustomerSpecificationRow AddRow()
        {
            // Creates the list on the first row, so a return without rows keeps Specification
            // null.
            if (Specification == null)
                Specification = new List<MTReturnFromCustomerSpecificationRow>();

            // New rows start with BaseRowID -1, which separates them from rows linked to a base
            // document row.
            var row = new MTReturnFromCustomerSpecificationRow();
            // The row joins the list before it is filled, so fields set later through the returned
            // reference land in the document.
            Specification.Add(row);

            return row;
        }
    }
}
