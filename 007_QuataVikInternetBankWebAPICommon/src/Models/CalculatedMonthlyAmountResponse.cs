/*
 * Extends the single Amount of CalculatedAmountResponse with a charge amount, its currency code
 * and service fee details, so a caller gets all the figures in one object. No value is computed
 * here.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CalculatedMonthlyAmountResponse: CalculatedAmountResponse
    {
        /// <summary>
        /// The explicit parameterless constructor does nothing, so every field starts at its
        /// default.
        /// </summary>
        public CalculatedMonthlyAmountResponse() { }
        private decimal _ChargeAmount;
        public decimal ChargeAmount
        {
		get { return _ChargeAmount; }
		set { _ChargeAmount = value; }
		}
        private string _ChargeAmountCurrency;
        public string ChargeAmountCurrency
        {
		get { return _ChargeAmountCurrency; }
		set { _ChargeAmountCurrency = value; }
		}
        private decimal _ServiceFee;
        public decimal ServiceFee
        {
		get { return _ServiceFee; }
		set { _ServiceFee = value; }
		}
        /// <summary>
        /// Nullable, unlike ServiceFee, so a missing rate stays null instead of turning into 0 when
        /// serialized.
        /// </summary>
        private decimal? _ServiceFeeRate;
        public decimal? ServiceFeeRate
        {
		get { return _ServiceFeeRate; }
		set { _ServiceFeeRate = value; }
		}
        private ServiceFeeRateDivisorCategory _ServiceFeeRateDivisorCategory;
        public ServiceFeeRateDivisorCategory ServiceFeeRateDivisorCategory
        {
		get { return _ServiceFeeRateDivisorCategory; }
		set { _ServiceFeeRateDivisorCategory = value; }
		}
        private string _ServiceFeeRateDivisorCategoryDescription;
        public string ServiceFeeRateDivisorCategoryDescription
        {
		get { return _ServiceFeeRateDivisorCategoryDescription; }
		set { _ServiceFeeRateDivisorCategoryDescription = value; }
		}
    }

}
