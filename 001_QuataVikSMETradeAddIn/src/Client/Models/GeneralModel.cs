namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    using System;
    using System.Collections.Generic;
    using static QuataVik.SME.Trade.AddIn.Enums;
    using QuataVik.SME.Trade.AddIn.Client.Models;

    /// <summary>
    /// Класс получения параметров пользователя для отборов
    /// </summary>
    public class GeneralModel
    {
        /// <summary>
        /// Вид суммы документов
        /// </summary>
        public SummaTypes SummaType { get; set; }
        /// <summary>
        /// Номенклатура
        /// </summary>
        public List<string> Materials { get; set; }
        /// <summary>
        /// Остаток по состоянию на дату
        /// </summary>
        public DateTime? RemDate { get; set; }
        /// <summary>
        /// Склад
        /// </summary>
        public List<string> Storages { get; set; }
        /// <summary>
        /// Группа номенклатуры
        /// </summary>
        public string MTGroup { get; set; }
        /// <summary>
        /// Период: с
        /// </summary>
        public DateTime? StartDate { get; set; }
        /// <summary>
        /// Период: по
        /// </summary>
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// Склад-отправитель
        /// </summary>
        public string StorageIn { get; set; }
        /// <summary>
        /// Склад-получатель
        /// </summary>
        public string StorageOut { get; set; }
        /// <summary>
        /// Группы номенклатуры
        /// </summary>
        public List<string> MTGroups { get; set; }
        /// <summary>
        /// Контрагенты
        /// </summary>
        public List<string> Partners { get; set; }
        /// <summary>
        /// Группа аналитического учета
        /// </summary>
        public List<string> OpTypes { get; set; }
        /// <summary>
        /// Строка примечания
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Скидка, %
        /// </summary>
        public string Discount { get; set; }

        /// <summary>
        /// All lists and nullable dates start as null, so an unset filter is null rather than an
        /// empty list.
        /// </summary>
        public GeneralModel()
        {
        }
    }

}
