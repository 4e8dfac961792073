namespace QuataVik.SME.Common.Models.InternetBank
{
    /// <summary>
    /// One bank transaction as received from the internet bank for import.
    /// </summary>
    public class IBImportTransactionData
    {
        public DateTime OperationDate { get; set; }
        public string Account { get; set; }
        public string CorrespondentAccount { get; set; }
        public string CorrespondentName { get; set; }
        public string Comment { get; set; }
        public string TransactionID { get; set; }
        public string DocumentNumber { get; set; }
        public Guid? DocumentID { get; set; }  // ISN связанного документа
        /// <summary>
        /// Debit and credit amounts come as separate fields, each with a currency twin.
        /// </summary>
        public decimal DebitAmount { get; set; }        // Выручка по счету Дт
        public decimal DebitAmountCur { get; set; }     // Выручка по счету валютная Дт
        public decimal CreditAmount { get; set; }       // Выручка по счету Кт
        public decimal CreditAmountCur { get; set; }    // Выручка по счету валютная Кт
    }
}
