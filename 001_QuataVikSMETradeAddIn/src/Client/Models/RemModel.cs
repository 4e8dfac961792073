namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    using System;
    using System.Collections.Generic;
    using QuataVik.SME.Trade.AddIn.Client.Models;

    /// <summary>
    /// Класс остатков по договору
    /// </summary>
    public class RemModel
    {
        /// <summary>
        /// Остаток по состоянию на дату
        /// </summary>
        public DateTime? RemDate { get; set; }
        /// <summary>
        /// Контрагенты
        /// </summary>
        public List<string> Partners { get; set; }
        /// <summary>
        /// Валюта
        /// </summary>
        public string Cur { get; set; }
        /// <summary>
        /// Поставщик
        /// </summary>
        public short Supplier { get; set; }
        /// <summary>
        /// Покупатель
        /// </summary>
        public short Customer { get; set; }
        /// <summary>
        /// Группа взаиморасчетов
        /// </summary>
        public string PrGroup { get; set; }
        /// <summary>
        /// Контракт
        /// </summary>
        public string Contract { get; set; }
        /// <summary>
        /// Контрагент
        /// </summary>
        public string Partner { get; set; }
    }

}
