namespace QuataVik.SME.Common.Models.InternetBank
{
    /// <summary>
    /// One bank transaction to be linked to a document; the direction is a flag and the amount is
    /// held once.
    /// </summary>
    public class IBTransactionMappingRequest
    {
        public DateTime Date { get; set; }
        public string Account { get; set; }
        public bool IsCredit { get; set; }   // Выручка по счету Кт или Дт, false - Дт, true - Кт
        public decimal Sum { get; set; }     // Выручка по счету
        public decimal SumCur { get; set; }  // Выручка по счету в валюте
        public string CorrespondentAccount { get; set; }    // Счет корреспондента
        public string CorrespondentAccountName { get; set; }    // Имя корреспондента
        public string Comment { get; set; }    // Назначение
        /// <summary>
        /// Both the matched document ISN and DocumentID are non-nullable here, so an unset one
        /// reads as Guid.Empty.
        /// </summary>
        public Guid MatchedDocISN { get; set; }  // ISN связанного документа
        public Guid DocumentID { get; set; }  // ID документа
        public string BankDocId { get; set; }  // BANK_DOC_ID связанного документа
        public string BankDocNumber { get; set; }  // BANK_DOC_NUMBER связанного документа
    }
}
