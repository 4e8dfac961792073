/*
 * Identifies a card by its number string for a service fee data request. The value is null until
 * set.
 */
#region


#endregion

namespace QuataVik.InternetBank.Web.API.Common
{
    public class CardServiceFeeDataParams
    {
        private string _CardNumber;

        public CardServiceFeeDataParams()
        {
        }

        public string CardNumber
        {
            get { return this._CardNumber; }
            set { this._CardNumber = value; }
        }
    }
}
