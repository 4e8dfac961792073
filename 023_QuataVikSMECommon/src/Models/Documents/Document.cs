namespace QuataVik.SME.Common.Models.Documents
{
    /// <summary>
    /// Класс для представления основной информации о документе в базе данных
    /// </summary>
    public class Document : PersistableObject
    {
        /// <summary>
        /// Дата документа
        /// </summary>
        public DateOnly DocDate
        {
            get;
            set;
        }
        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment
        {
            get;
            set;
        }
        /// <summary>
        /// Текущее состояние документа (например, DocumentStateSE.Processed, DocumentStateSE.Editing)
        /// </summary>
        public byte State
        {
            get;
            set;
        }
        /// <summary>
        /// Document number as text.
        /// </summary>
        public string DocNum
        {
            get;
            set;
        }
        /// <summary>
        /// Parent documents keyed by ISN, each with its document type.
        /// </summary>
        public Dictionary<Guid, short> ParentDocs { get; set; }
    }
}
