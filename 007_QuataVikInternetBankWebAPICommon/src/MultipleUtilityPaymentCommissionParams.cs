/*
 * Bundles per-utility amounts for one commission request. Each entry pairs a utility code with an
 * amount, and the outer list stays null until assigned.
 */
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class MultipleUtilityPaymentCommissionParams
	{
        private List<UtilityPaymentCommissionParams> _UtilityAmounts;

        public MultipleUtilityPaymentCommissionParams()
        {
        }

        #region Public Properties

        public List<UtilityPaymentCommissionParams> UtilityAmounts { get => _UtilityAmounts; set => _UtilityAmounts = value; }
        #endregion
    }

    public class UtilityPaymentCommissionParams
    {
        /// <summary>
        /// These are public fields rather than properties, so serializers that only map properties
        /// skip them.
        /// </summary>
        public string UtilityCode;
        public decimal Amount;

        public UtilityPaymentCommissionParams()
        {
        }
    }
}
