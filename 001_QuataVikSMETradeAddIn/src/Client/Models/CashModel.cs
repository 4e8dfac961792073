namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    using System;
    using System.Collections.Generic;
    using QuataVik.SME.Trade.AddIn.Client.Models;

    /// <summary>
    /// Класс получения параметров пользователя для отборов
    /// </summary>
    public class CashModel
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
        /// Касса
        /// </summary>
        public string Cash { get; set; }
        /// <summary>
        /// Статья движения денежных средств
        /// </summary>
        public string PrGroup { get; set; }
        /// <summary>
        /// Контрагенты
        /// </summary>
        public List<string> Partners { get; set; }
        /// <summary>
        /// Вид платежа
        /// </summary>
        public string OpTypes { get; set; }
        /// <summary>
        /// Валюта
        /// </summary>
        public string Cur { get; set; }
        /// <summary>
        /// Банковский счет
        /// </summary>
        public string Bank { get; set; }

        /// <summary>
        /// All members start as null, so a filter the user never chose stays null.
        /// </summary>
        public CashModel()
        {
        }
    }

}
