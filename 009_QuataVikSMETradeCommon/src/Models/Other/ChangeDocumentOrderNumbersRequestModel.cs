/*
 * Request to change document order numbers: a list of ISN, date and number entries plus the
 * operation type.
 */
using QuataVik.SME.Trade.Common.Models.DPR;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Models.Other
{
    public class ChangeDocumentOrderNumbersRequestModel
    {
        public List<ChangeDocumentOrderNumbersProperties>? Properties { get; set; }
        public ChangeDocOrderNumTypesSE OpType { get; set; }
    }
}
