/*
 * Holds the desired deposit access level as request input. The constructor starts it at None
 * explicitly, through the property.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class DepositsParams
    {
        private DepositAccessLevels _DesiredAccess;

        public DepositsParams()
        {
            DesiredAccess = DepositAccessLevels.None;
        }

        #region Public Properties

        public DepositAccessLevels DesiredAccess { get => _DesiredAccess; set => _DesiredAccess = value; }
        #endregion

    }
}
