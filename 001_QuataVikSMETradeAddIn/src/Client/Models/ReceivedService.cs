namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Полученные услуги
    /// Короткое имя класса в Excel-файле: <strong>ReceivedService</strong>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("5BC6FAE4-D9CF-4C28-B114-492B660C1914")]
    [ComVisible(true)]
    public class ReceivedService : ExchangeBase
    {
        /// <summary>
        /// Номер документа
        /// </summary>
        public string DocumentNumber { get; set; } = string.Empty;

        /// <summary>
        /// Дата документа
        /// </summary>
        public DateTime DocumentDate { get; set; }

        /// <summary>
        /// Код валюты
        /// </summary>
        public string CurrencyCode { get; set; } = string.Empty;

        /// <summary>
        /// Курс
        /// </summary>
        public decimal CurrencyExchangeRate { get; set; }

        /// <summary>
        /// Кратность
        /// </summary>
        public decimal CurrencyExchangeBase { get; set; }

        /// <summary>
        /// Код контрагента
        /// </summary>
        public string PartnerCode { get; set; } = string.Empty;

        /// <summary>
        /// Код контракта
        /// </summary>
        public string Contract { get; set; } = string.Empty;

        /// <summary>
        /// Код вида цены
        /// </summary>
        public string PriceType { get; set; } = string.Empty;

        /// <summary>
        /// Сумма по контрагенту
        /// </summary>
        public decimal PartnerAmount { get; set; }

        /// <summary>
        /// Номер счета полученный
        /// </summary>
        public string InvoiceNumber { get; set; } = string.Empty;

        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment { get; set; } = string.Empty;

        /// <summary>
        /// Тип ставки НДС
        /// </summary>
        public string VATType { get; set; } = string.Empty;

        /// <summary>
        /// Список позиций
        /// </summary>
        public List<ReceivedServiceSpecificationRow> Specification { get; set; }

        /// <summary>
        /// Keep this public parameterless constructor for COM creation. PartnerAmount is stored as
        /// given and is not recomputed from the rows.
        /// </summary>
        public ReceivedService()
            : base()
        {
        }

        /// <summary>
        /// Добавляет строку спецификации
        /// </summary>
        public ReceivedServiceSpecificationRow AddRow()
        {
            // Specification stays null until the first row is added, so readers must treat null as
            // no rows.
            if (Specification == null)
                Specification = new List<ReceivedServiceSpecificationRow>();

            // Each call appends a new empty row. Quantity, Price and Amount start at zero, and VAT
            // starts as false.
            ReceivedServiceSpecificationRow row = new ReceivedServiceSpecificationRow();
            // The row is stored before it is filled, so values set later through the returned
            // reference appear in Specification.
            Specification.Add(row);

            // The stored instance is returned for the caller to fill.
            return row;
        }
    }
}
