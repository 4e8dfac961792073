/*
 * Holds one merchant account number string. The constructor's null assignment only restates the
 * default.
 */
#region


#endregion

namespace QuataVik.InternetBank.Web.API.Common
{
    public class MerchantParams
    {
        private string _AccountNumber;
        public MerchantParams()
        {
            this.AccountNumber = null;
        }

        public string AccountNumber
        {
            get { return this._AccountNumber; }
            set { this._AccountNumber = value; }
        }
    }
}
