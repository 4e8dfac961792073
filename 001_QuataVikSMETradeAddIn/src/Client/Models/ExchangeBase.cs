/*
 * COM-visible base giving exchange document models their shared draft and deleted flags.
 */
namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public class ExchangeBase
    {
        public bool IsDraft { get; set; }
        public bool IsDeleted { get; set; }

        public ExchangeBase()
        {
        }
    }
}
