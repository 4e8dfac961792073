using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A bond contract returned by the bonds routes, with the members the cash-and-bank screens show.
    /// </summary>
    public class Bond
    {
        public string Isin { get; set; }
        public string DisplayContract { get; set; }
        public DateTime OriginalDate { get; set; }
        public DateTime MaturityDate { get; set; }
        public DateTime? ClosingDate { get; set; }
        public string Currency { get; set; }
        public string InterestRate { get; set; }
        public decimal? OutstandingPrincipal { get; set; }
        public decimal? CalculatedInterest { get; set; }
    }
}
