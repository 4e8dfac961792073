namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Разукомплектация
    /// Короткое имя класса в Excel-файле: <strong>MTDecomplectation</strong>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("A1009786-0EAE-4D9E-81D8-884D69F96C12")]
    [ComVisible(true)]
    public class MTDecomplectation : ExchangeBase
    {
        /// <summary>
        /// Номер разукомплектации
        /// </summary>
        public string DocumentNumber { get; set; } = string.Empty;

        /// <summary>
        /// Дата разукомплектации
        /// </summary>
        public DateTime DocumentDate { get; set; }

        /// <summary>
        /// Код номенклатуры
        /// </summary>
        public string MTComplectCode { get; set; } = string.Empty;

        /// <summary>
        /// Количество
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Единица измерения
        /// </summary>
        public string QuantityUnit { get; set; } = string.Empty;

        /// <summary>
        /// Код филиала-отправителя
        /// </summary>
        public string StorageExpense { get; set; } = string.Empty;

        /// <summary>
        /// Код филиала-получателя
        /// </summary>
        public string StorageIncome { get; set; } = string.Empty;

        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment { get; set; } = string.Empty;

        /// <summary>
        /// Defaults to false, like every bool property here, when the caller never sets it.
        /// </summary>
        public bool PartyMethod { get; set; }

        /// <summary>
        /// Список элементов спецификации
        /// </summary>
        public List<MTDecomplectationSpecificationRow> Specification { get; set; }

        /// <summary>
        /// Keep this public parameterless constructor so COM clients can create the document.
        /// </summary>
        public MTDecomplectation() : base()
        {
        }

        /// <summary>
        /// Добавляет строку спецификации
        /// </summary>
        public MTDecomplectationSpecificationRow AddRow()
        {
            // Specification stays null until the first row is added, so readers must treat null as
            // an empty specification.
            if (Specification == null)
                Specification = new List<MTDecomplectationSpecificationRow>();

            // Every call appends a fresh empty row. Nothing checks for duplicate item codes.
            MTDecomplectationSpecificationRow row = new MTDecomplectationSpecificationRow();
            // The row is stored before the caller fills it, so later changes to the returned
            // object show up in Specification.
            Specification.Add(row);

            // The stored instance itself is returned for the caller to fill.
            return row;
        }
    }
}
