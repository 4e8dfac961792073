/*
 * Identifies a bond by its contract number string, which is null until set.
 */
#region


#endregion

namespace QuataVik.InternetBank.Web.API.Common
{
    public class BondDetailsParams
    {
        private string _ContractNumber;

        public BondDetailsParams()
        {
        }

        public string ContractNumber
        {
            get { return this._ContractNumber; }
            set { this._ContractNumber = value; }
        }
    }
}
