using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Common.Models.InternetBank
{
    /// <summary>
    /// A stored imported transaction together with data on the document created from it.
    /// </summary>
    public class ImportedIBTransactionsData
    {
        public int Id { get; set; }
        public DateTime Date { get; set; }  // OPER_DATE
        public string Account { get; set; }  // ACCOUNT
        public decimal Sum { get; set; }     // Выручка по счету  DB_IV_PRM_SUMMA
        /// <summary>
        /// Sum in account currency, SumCur in transaction currency, as on the import side.
        /// </summary>
        public decimal SumCur { get; set; }  // Выручка по счету в валюте  DB_IV_PRM$SUMMA
        public string CorrespondentAccount { get; set; }    // Счет корреспондента
        public bool IsCredit { get; set; }   // Выручка по счету Кт или Дт, false - Дт, true - Кт
        public string Comment { get; set; }    // Назначение  DB_IV_PRM_BC_DESC
        public string BankDocId { get; set; }  // BANK_DOC_ID
        /// <summary>
        /// Non-nullable, so Guid.Empty is what an unset value reads as.
        /// </summary>
        public Guid CreatedDocISN { get; set; } // ISN созданного документа
        public short CreatedDocType { get; set; }   // Тип созданного документа   
        public byte CreatedDocState { get; set; }   // Состояние созданного документа
        public DateOnly CreatedDocDate { get; set; }    // Дата созданного документа
        public string CreatedDocNum { get; set; }   // Номер созданного документа
        public decimal CreatedDocSum { get; set; }  // Сумма созданного документа
        public string CreatedDocSpecData { get; set; }  // Спец. данные созданного документа
    }
}
