/*
 * Pairs a partner code with a contract code and an amount, SummaPart, either set through the
 * constructor or left at the defaults by the parameterless one.
 */
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.CustomTypes
{
    public class PartnerContractGroup
    {
        public string PartnerCode { get; set; } = string.Empty;
        public string ContractCode { get; set; } = string.Empty;
        public decimal SummaPart { get; set; }
        
        public PartnerContractGroup(string partnerCode, string contractCode, decimal summaPart = 0)
        {
            PartnerCode = partnerCode;
            // Arguments are stored as given, so passing a null code replaces the empty-string
            // default.
            ContractCode = contractCode;
            SummaPart = summaPart;
        }
        public PartnerContractGroup() { }
    }
}
