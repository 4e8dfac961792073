/*
 * Holds the desired credit access level and an optional list of credit types as request input. The
 * constructor explicitly starts them at None and null.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System.Collections.Generic;


namespace QuataVik.InternetBank.Web.API.Common
{
    public class CreditsParams
	{
        private CreditAccessLevels _DesiredAccess;
        private List<CreditType> _CreditTypes;

        public CreditsParams()
        {
            DesiredAccess = CreditAccessLevels.None;
            // The list is set through the property rather than the field, so any setter logic
            // added later also runs at construction.
            CreditTypes = null;
        }

        #region Public Properties

        public CreditAccessLevels DesiredAccess { get => _DesiredAccess; set => _DesiredAccess = value; }
        public List<CreditType> CreditTypes { get => _CreditTypes; set => _CreditTypes = value; }
        #endregion

    }
}
