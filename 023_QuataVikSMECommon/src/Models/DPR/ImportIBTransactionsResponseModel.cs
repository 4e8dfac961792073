namespace QuataVik.SME.Common.Models.DPR
{
    /// <summary>
    /// Модель ответа на запрос импорта банковских транзакций в виде проводок во взаиморасчетах
    /// из интернет-банка
    /// </summary>
    public class ImportIBTransactionsResponseModel
    {
        /// <summary>
        /// Количество созданных документов
        /// </summary>
        public int CreatedCount { get; set; }
        /// <summary>
        /// Список ошибок при создании документов
        /// </summary>
        public List<string> Errors { get; set; }
    }
}
