/*
 * One price formation error, naming the material code and unit it concerns.
 */
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Common.Models;

public class PriceFormationResponseModel
{
    public string? MTCode { get; set; }
    public string? Unit { get; set; }
    public ExceptionModel? Exception { get; set; }
}
