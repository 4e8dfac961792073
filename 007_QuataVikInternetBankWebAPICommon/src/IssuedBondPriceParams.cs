/*
 * Names one bond issuance by its number for a price request; the number stays null until set.
 */
namespace QuataVik.InternetBank.Web.API.Common
{
    public class IssuedBondPriceParams
	{
        private string _IssuanceNumber;

        public IssuedBondPriceParams()
        {
        }
        #region Public Properties

        public string IssuanceNumber { get => _IssuanceNumber; set => _IssuanceNumber = value; }
        #endregion
    }
}
