using QuataVik.SME.Common.Models.Documents;
using QuataVik.TaxService;

namespace QuataVik.SME.Common.Models.DPR
{
    /// <summary>
    /// Запрос привязки транспортно-расходных документов к транспортным ттн
    /// </summary>
    public class AssignTaxAccTransportationDocumentDataRequest
    {
        /// <summary>
        /// CheckByISN asks for matching by document ISN.
        /// </summary>
        public bool CheckByISN { get; set; }
        public short DocType { get; set; }    // тип документа
        public List<TaxAccTransportationDocInfo> TaxDocsInfo { get; set; }  // Транспорно ттн данные
    }
}
