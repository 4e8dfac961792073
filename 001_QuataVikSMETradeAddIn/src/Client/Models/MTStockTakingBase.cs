namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Инвентаризация
    /// Короткое имя класса в Excel-файле: <strong>MTStockTakingBase</strong>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("DF09F79C-9E2B-4D55-9A9A-E69D523A79D4")]
    [ComVisible(true)]
    public class MTStockTakingBase : ExchangeBase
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
        /// Код склада
        /// </summary>
        public string Storage { get; set; } = string.Empty;

        /// <summary>
        /// Код группы
        /// </summary>
        public string GoodGroup { get; set; } = string.Empty;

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
        /// Код типа цены
        /// </summary>
        public string PriceType { get; set; } = string.Empty;

        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment { get; set; } = string.Empty;

        /// <summary>
        /// ID записи (ISN)
        /// </summary>
        public string ISN { get; set; } = string.Empty;

        /// <summary>
        /// Список позиций
        /// </summary>
        public List<MTStockTakingSpecificationRow> Specification { get; set; }

        /// <summary>
        /// Keep this public parameterless constructor for COM creation. It is shared by
        /// MTStockTaking and MTStockTakingRetail.
        /// </summary>
        public MTStockTakingBase()
            : base()
        {
        }

        /// <summary>
        /// Добавляет строку спецификации
        /// </summary>
        public MTStockTakingSpecificationRow AddRow()
        {
            // Specification stays null until the first row is added, so readers must treat null as
            // no rows.
            if (Specification == null)
                Specification = new List<MTStockTakingSpecificationRow>();

            // Each call appends a new empty row, even if rows for the same item already exist.
            MTStockTakingSpecificationRow row = new MTStockTakingSpecificationRow();
            // The row is added first and filled later through the returned reference.
            Specification.Add(row);

            // Returning the stored instance lets COM callers set its fields directly.
            return row;
        }
    }
}
