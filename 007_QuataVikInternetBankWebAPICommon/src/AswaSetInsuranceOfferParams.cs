/*
 * Selects an insurance offer by company id, together with a public Token field that Json.NET
 * serializes like a property.
 */
#region


#endregion

namespace QuataVik.InternetBank.Web.API.Common
{
    public class AswaSetInsuranceOfferParams
    {
        private int _CompanyId;

        public string Token;

        public AswaSetInsuranceOfferParams()
        {
        }

        public int CompanyId
        {
            get { return this._CompanyId; }
            set { this._CompanyId = value; }
        }
        
    }
}
