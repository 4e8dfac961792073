/*
 * Request parameters that carry a list of account numbers for a balance lookup. The list is null
 * until a caller or the deserializer assigns it.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class AccountBalancesParams
    {
        private List<string> _AccountNumbers;

        public AccountBalancesParams()
        {
        }

        public List<string> AccountNumbers
        {
            get { return this._AccountNumbers; }
            set { this._AccountNumbers = value; }
        }
    }
}
