namespace QuataVik.SME.Common.Models.DPR
{
    public class AssignTaxAccTransportationDocumentDataResponse
    {
        public List<TaxAccTransportationDataUpdateResult> ImportedData { get; set; }
        public List<Guid> NotFoundISNs { get; set; }    // список ISN документов, которые не были найдены в базе
        public List<string> Exceptions { get; set; }    // исклоючения в процессе обработки
    }

    /// <summary>
    /// Mapping result for one document; an unmapped one carries a reason.
    /// </summary>
    public class TaxAccTransportationDataUpdateResult
    {
        public Guid ISN { get; set; }  // ISN документа
        public bool IsMapped { get; set; } = false;
        public bool IsMappedByISN { get; set; } = false;
        /// <summary>
        /// Strings start empty rather than null, so callers can read them without null checks.
        /// </summary>
        public string NotMappingReason { get; set; } = "";
        public string DocNumbers { get; set; } = "";
        public TaxAccTransportationDocInfo TaxDocsInfo { get; set; }
    }
}
