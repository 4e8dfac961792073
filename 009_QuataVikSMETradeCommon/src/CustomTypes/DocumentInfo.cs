/*
 * Gathers a document's header values, such as its date, currency, VAT and price types, storage,
 * cash desk and partner, along with its total and its rows as ISaleRow items.
 */
using QuataVik.SME.Trade.Common.Models.Documents;

namespace QuataVik.SME.Trade.Common.CustomTypes
{
    public class DocumentInfo
    {
        public DateOnly DocDate { get; set; }
        public string CurrCode { get; set; } = string.Empty;
        /// <summary>
        /// CurrRate and CurrBase start at 1, so an instance left unset carries 1 over 1 rather than
        /// zeros.
        /// </summary>
        public decimal CurrRate { get; set; } = 1;
        public decimal CurrBase { get; set; } = 1;
        public string VATType { get; set; } = string.Empty;
        public string PriceType { get; set; } = string.Empty;
        public string PriceListTypeRoundDgr { get; set; } = string.Empty;
        public string SaleConsultant { get; set; } = string.Empty;
        public string Storage { get; set; } = string.Empty;
        public string Cash { get; set; } = string.Empty;
        /// <summary>
        /// PartnerCode and PartnerContract have no initializer, unlike the other strings, so they
        /// stay null until assigned.
        /// </summary>
        public string PartnerCode { get; set; }
        public string PartnerContract { get; set; }
        public decimal? PartnerContractPercent { get; set; }
        public string Comment { get; set; } = string.Empty;
        public decimal TotalAmount { get; set; }
        public IEnumerable<ISaleRow>? Rows { get; set; }
    }
}
