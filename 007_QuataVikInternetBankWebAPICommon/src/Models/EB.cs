/*
 * Extends Application with a payer account, currency, email and bond details. The three numeric
 * amounts are dropped from Json.NET output when they hold their default value.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
	using Newtonsoft.Json;

	public class EB : Application
	{
        private string _PayerAcc;
        private string _Currency;
        private decimal _Amount;
        private string _BondTypeId;
        private int _BondsCount;
        private decimal _NominalAmount;
        private string _Email;

        public EB()
        {
        }

        public string PayerAcc { get => _PayerAcc; set => _PayerAcc = value; }

        public string Currency { get => _Currency; set => _Currency = value; }

        /// <summary>
        /// With DefaultValueHandling.Ignore, an Amount of 0 is left out of the serialized JSON
        /// entirely instead of being written as 0.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal Amount { get => _Amount; set => _Amount = value; }

        public string BondTypeId { get => _BondTypeId; set => _BondTypeId = value; }

        /// <summary>
        /// A BondsCount of 0 is likewise omitted, while a count of 3 is written as 3.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int BondsCount { get => _BondsCount; set => _BondsCount = value; }

        /// <summary>
        /// The nominal amount is also omitted at 0, and nothing here relates it to Amount or
        /// BondsCount.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal NominalAmount { get => _NominalAmount; set => _NominalAmount = value; }

        public string Email { get => _Email; set => _Email = value; }
    }
}
