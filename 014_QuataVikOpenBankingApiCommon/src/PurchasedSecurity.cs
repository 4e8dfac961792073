/*
 * Data holder for one purchased security: rates, amounts, key dates, status and identifying
 * strings. It has no behavior. String fields start empty rather than null, while InterestRate and
 * Count may be null to mark missing values.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System;

namespace QuataVik.OpenBanking.Api.Common
{
    public class PurchasedSecurity
    {
        public int Id { get; set; }

        public decimal? InterestRate { get; set; }

        public int InterestRateDivisor { get; set; }

        public decimal NominalValue { get; set; }

        public int? Count { get; set; }

        /// <summary>
        /// The free and pledged parts are separate amounts, and nothing here ties their sum to
        /// NominalValue.
        /// </summary>
        public decimal FreePartAmount { get; set; }

        public decimal PledgedPartAmount { get; set; }

        public DateTime IssueDate { get; set; }

        public DateTime PurchaseDate { get; set; }

        public DateTime MaturityDate { get; set; }

        public PurchasedSecurityStatehood Statehood { get; set; }

        public InterestPayPeriod PayPeriod { get; set; }

        public string ContractNumber { get; set; } = string.Empty;

        public string IssuanceNumber { get; set; } = string.Empty;

        public string Type { get; set; } = string.Empty;

        public string Currency { get; set; } = string.Empty;
    }
}
