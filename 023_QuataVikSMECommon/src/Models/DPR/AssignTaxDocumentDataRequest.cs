using QuataVik.SME.Common.Models.Documents;
using QuataVik.TaxService;

namespace QuataVik.SME.Common.Models.DPR
{
    /// <summary>
    /// Запрос привязки ТТН и с/ф к отгрузкам и поступлениям
    /// </summary>
    public class AssignTaxDocumentDataRequest
    {
        /// <summary>
        /// CheckByISN asks for matching by document ISN.
        /// </summary>
        public bool CheckByISN { get; set; }
        public string SupplyOrDeliveryAddress { get; set; }   // OR_SUPP, DES_STATE, DES_RGN, DES_TOWN, DES_STREET, DES_HOUSE, DES_BODY, DES_FLAT, DES_FLT - адрес доставки в упакованном виде
        public short DocType { get; set; }    // тип документа
        public List<TaxDocInfo> TaxDocsInfo { get; set; }  // Транспорно ттн данные
    }
}
