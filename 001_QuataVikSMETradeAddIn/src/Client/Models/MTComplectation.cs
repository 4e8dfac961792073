namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Комплектация номенклатуры
    /// Короткое имя класса в Excel-файле: <strong>MTComplectation</strong>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("286DE915-7321-4879-ACC1-726F54BD7A94")]
    [ComVisible(true)]
    public class MTComplectation : ExchangeBase
    {
        /// <summary>
        /// Номер комплектации
        /// </summary>
        public string DocumentNumber { get; set; } = string.Empty;

        /// <summary>
        /// Дата комплектации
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
        /// Список единиц измерения
        /// </summary>
        public List<QuantityUnitPart> QuantityUnitList { get; set; }

        /// <summary>
        /// Срок годности
        /// </summary>
        public DateTime? UseFulLife { get; set; }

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
        /// Код страны
        /// </summary>
        public string Country { get; set; } = string.Empty;

        /// <summary>
        /// Код производителя
        /// </summary>
        public string Producer { get; set; } = string.Empty;

        /// <summary>
        /// Код свойства ном-ры
        /// </summary>
        public string Property1 { get; set; } = string.Empty;

        /// <summary>
        /// Код свойства ном-ры
        /// </summary>
        public string Property2 { get; set; } = string.Empty;

        /// <summary>
        /// ID записи (ISN)
        /// </summary>
        public string ISN { get; set; } = string.Empty;

        /// <summary>
        /// Список элементов спецификации
        /// </summary>
        public List<MTComplectationSpecificationRow> Specification { get; set; }

        /// <summary>
        /// COM clients such as Excel can create the class only through a public parameterless
        /// constructor, so keep it even though it does nothing. With AutoDual, adding, removing or
        /// reordering public members changes the COM interface that callers compiled against this
        /// Guid rely on.
        /// </summary>
        public MTComplectation()
            : base()
        {
        }

        /// <summary>
        /// Добавляет строку спецификации
        /// </summary>
        public MTComplectationSpecificationRow AddRow()
        {
            // Specification stays null until the first row is added, so readers must treat null as
            // an empty specification.
            if (Specification == null)
                Specification = new List<MTComplectationSpecificationRow>();

            // Each call appends a new empty row and never reuses an earlier one, so calling twice
            // gives two rows.
            MTComplectationSpecificationRow row = new MTComplectationSpecificationRow();
            // The row is added before its fields are set, so values the caller sets afterwards on
            // the returned object land in the list.
            Specification.Add(row);

            // The same instance that sits in Specification is returned, so a COM caller can fill
            // it field by field.
            return row;
        }
    }
}
