/*
 * Holds a currency and an issuance type used to select issued bonds. Because the constructor
 * assigns values, Currency reads as an empty string, not null, unless a caller assigns null.
 */
using System;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class IssuedBondParams
	{
        private string _Currency;
        private BondIssuanceType _IssuedBondType;
        public IssuedBondParams()
        {
            // Empty currency and NotSet type start the filter with no narrowing.
            Currency = String.Empty;
            IssuedBondType = BondIssuanceType.NotSet;
        }

        #region Public Properties

        public string Currency { get => _Currency; set => _Currency = value; }
        public BondIssuanceType IssuedBondType { get => _IssuedBondType; set => _IssuedBondType = value; }
        #endregion
    }
}
