/*
 * Record keyed by Code and PartnerCode that carries pricing, discount or bonus card, and
 * receivables limit settings. It is exchanged as JSON under the discriminator Contract and exposed
 * to COM.
 */
using System;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    [Guid("9D03B29B-FE58-448A-AA09-3878342C7193")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class Contract : ExchangeBase
    {
        public string Code { get; set; } = string.Empty;

        public string PartnerCode { get; set; } = string.Empty;

        /// <summary>
        /// Nullable values stay null until set, so a payload can leave a setting unspecified
        /// instead of sending false or zero. Strings, by contrast, start empty.
        /// </summary>
        public decimal? Percent { get; set; }

        public string CurrencyCode { get; set; } = string.Empty;

        public string PriceType { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public bool? IsDefault { get; set; }

        public string DiscountCard { get; set; } = string.Empty;

        public bool? IsBonusCard { get; set; }

        public decimal? Bonus { get; set; }

        public decimal? Point { get; set; }

        public bool? ControlReceivables { get; set; }

        public decimal? ReceivablesLimit { get; set; }

        public DateTime? ContractDate { get; set; }

        public DateTime? BonusCardValidPeriodStart { get; set; }

        public DateTime? BonusCardValidPeriodEnd { get; set; }

        public bool? BonusCardCanceled { get; set; }
    }
}
