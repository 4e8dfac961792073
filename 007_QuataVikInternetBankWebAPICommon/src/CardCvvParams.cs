/*
 * Carries a single integer card Id for a CVV request, which is zero when not supplied.
 */
#region


#endregion

namespace QuataVik.InternetBank.Web.API.Common
{
    public class CardCvvParams
    {
        private int _Id;

        public CardCvvParams()
        {
        }
        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; }
        }
    }
}
