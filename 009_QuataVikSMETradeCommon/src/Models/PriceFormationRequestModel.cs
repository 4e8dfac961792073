/*
 * Price formation request: the price rows plus a WithoutValidation flag.
 */
using QuataVik.SME.Trade.Common.Models.DPR;

namespace QuataVik.SME.Trade.Common.Models;

public class PriceFormationRequestModel
{
    public List<PriceFormationRequestProperties>? Properties { get; set; }
    public bool WithoutValidation { get; set; }
}
