/*
 * Holds a single MTCurr setting as a string.
 */
namespace QuataVik.SME.Trade.Client.Models
{
    public class GeneralParams
    {
        public string MTCurr { get; set; }
    }
}
