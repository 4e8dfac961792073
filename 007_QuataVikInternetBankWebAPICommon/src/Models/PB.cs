/*
 * Extends Application with bond fields: payer and percent accounts, amount and currency, fixed
 * rate, issuance number, bond count, unit price, nominal value, a statement sending type and a
 * full IssuedBond. IssuanceNumber, UnitPrice and NominalValue are stored apart from the copies
 * inside CurrentIssuedBond, and nothing keeps the two in step.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class PB : Application
    {
        private string _PayerAcc;
        private string _PercentAcc;
        private decimal _Amount;
        private string _Currency;
        private decimal _FixedRate;
        private string _IssuanceNumber;
        private int _BondsCount;
        private decimal _UnitPrice;
        private decimal _NominalValue;
        private StatementSendingType _StatementSendingType;
        private IssuedBond _CurrentIssuedBond;

        public string PayerAcc { get => _PayerAcc; set => _PayerAcc = value; }
        public string PercentAcc { get => _PercentAcc; set => _PercentAcc = value; }

        /// <summary>
        /// With DefaultValueHandling.Ignore, Newtonsoft.Json leaves Amount out of the serialized
        /// JSON when it equals 0m, so a zero amount never appears there; Amount is stored, not
        /// computed from BondsCount and UnitPrice.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal Amount { get => _Amount; set => _Amount = value; }
        public string Currency { get => _Currency; set => _Currency = value; }
        public decimal FixedRate { get => _FixedRate; set => _FixedRate = value; }
        public string IssuanceNumber { get => _IssuanceNumber; set => _IssuanceNumber = value; }
        public int BondsCount { get => _BondsCount; set => _BondsCount = value; }
        public decimal UnitPrice { get => _UnitPrice; set => _UnitPrice = value; }
        public decimal NominalValue { get => _NominalValue; set => _NominalValue = value; }
        public StatementSendingType StatementSendingType { get => _StatementSendingType; set => _StatementSendingType = value; }
        public IssuedBond CurrentIssuedBond { get => _CurrentIssuedBond; set => _CurrentIssuedBond = value; }
    }
}
