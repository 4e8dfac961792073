namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    using System;
    using System.Collections.Generic;
    using QuataVik.SME.Trade.AddIn.Client.Models;

    /// <summary>
    /// Класс взаиморасчетов
    /// </summary>
    public class TurnModel
    {
        /// <summary>
        /// Период: с
        /// </summary>
        public DateTime? StartDate { get; set; }
        /// <summary>
        /// Период: по
        /// </summary>
        public DateTime? EndDate { get; set; }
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
        /// <summary>
        /// Вид взаиморасчета
        /// </summary>
        public short OpType { get; set; }
    }

}
