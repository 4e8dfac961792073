namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Спецификация
    /// Короткое имя класса в Excel-файле: <strong>MTDecomplectationSpecificationRow</strong>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("E48A5C07-7C0B-4E64-9E5D-9D8F22C955AD")]
    [ComVisible(true)]
    public class MTDecomplectationSpecificationRow
    {
        /// <summary>
        /// Кодов номенклатуры
        /// </summary>
        public string ItemCode { get; set; } = string.Empty;

        /// <summary>
        /// Количество составной части
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Единица измерения
        /// </summary>
        public string Unit { get; set; } = string.Empty;

        /// <summary>
        /// Цена
        /// </summary>
        public decimal PricePart { get; set; }

        /// <summary>
        /// Сумма
        /// </summary>
        public decimal AmountPart { get; set; }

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
        /// Срок годности
        /// </summary>
        public DateTime? UseFulLife { get; set; }

        /// <summary>
        /// Список единиц измерения
        /// </summary>
        public List<QuantityUnitPart> UnitList { get; set; }

        /// <summary>
        /// Keep this public parameterless constructor so the row can be created through COM.
        /// UnitList has no initializer and stays null until assigned.
        /// </summary>
        public MTDecomplectationSpecificationRow() : base()
        {
        }

    }
}
