/*
 * Price formation store result holding a list of error entries.
 */
namespace QuataVik.SME.Trade.Common.Models
{
    public class PriceFormationStoreResponseModel
    {
        public List<PriceFormationResponseModel>? Exceptions { get; set; }
    }
}
