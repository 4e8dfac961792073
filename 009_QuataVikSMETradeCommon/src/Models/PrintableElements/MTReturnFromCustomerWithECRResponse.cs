/*
 * ECR print result for a customer return, with a check whose item rows are
 * MTRetFromCustSpecificationRow.
 */
using static QuataVik.SME.Trade.Common.Models.Documents.MTReturnFromCustomerBase;

namespace QuataVik.SME.Trade.Common.Models.PrintableElements
{
    public class MTReturnFromCustomerWithECRResponse : DocWithECRResponse
    {
        public ECRCheckInfo<MTRetFromCustSpecificationRow> MTIncomeECRCheck { get; set; } = new();
    }
}
