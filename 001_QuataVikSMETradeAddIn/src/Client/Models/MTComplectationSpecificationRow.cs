using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    /// <summary>
    /// Комплектация Спецификация
    /// </summary>
    [ComVisible(true)]
    [Guid("524C7BFC-6A6C-4D53-ABA1-0AF88FF29B69")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MTComplectationSpecificationRow
    {
        /// <summary>
        /// Тип Позиции
        /// </summary>
        public string ItemType { get; set; } = string.Empty;
        /// <summary>
        /// Код Позиции
        /// </summary>
        public string ItemCode { get; set; } = string.Empty;
        /// <summary>
        /// Код Укомплектовки
        /// </summary>
        public decimal Quantity { get; set; } = decimal.Zero;
        /// <summary>
        /// Ед. изм.
        /// </summary>
        public string Unit { get; set; } = string.Empty;
        /// <summary>
        /// Партия
        /// </summary>
        public string PartyMethod { get; set; } = string.Empty;
        /// <summary>
        /// Цена * Код Укомплектовки
        /// </summary>
        public decimal Summ { get; set; } = decimal.Zero;

        /// <summary>
        /// Null until assigned. Readers must check for null before iterating.
        /// </summary>
        public List<QuantityUnitPart> UnitList { get; set; } = null;
    }
}
