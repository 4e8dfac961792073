namespace QuataVik.SME.Common.Models.DPR
{
    public class AssignTaxDocumentDataResponse
    {
        public List<TaxDataUpdateResult> ImportedData { get; set; }
        public List<Guid> NotFoundISNs { get; set; }    // список ISN документов, которые не были найдены в базе
        public List<string> Exceptions { get; set; }    // исклоючения в процессе обработки
    }

    /// <summary>
    /// Mapping result for one document, in the same shape as the transportation variant.
    /// </summary>
    public class TaxDataUpdateResult
    {
        public Guid ISN { get; set; }  // ISN документа
        public bool IsMapped { get; set; } = false;
        public bool IsMappedByISN { get; set; } = false;
        /// <summary>
        /// Empty by default, not null.
        /// </summary>
        public string NotMappingReason { get; set; } = "";
        public string DocNumbers { get; set; } = "";
        public TaxDocInfo TaxDocsInfo { get; set; }
    }
}
