/*
 * Printable partner ID cards built from PartnerContractInfo entries, with a caption and prefix and
 * suffix strings.
 */
using QuataVik.SME.Common.Models.PrintableElements;
using QuataVik.SME.Trade.Common.Models.Other;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.Common.Models.PrintableElements
{
    public class IDCard : PrintableElement
    {
        public string? Caption { get; set; }
        public List<PartnerContractInfo>? ContractsList { get; set; }
        public string? Prefix { get; set; }
        public string? Suffix { get; set; }
    }
}
