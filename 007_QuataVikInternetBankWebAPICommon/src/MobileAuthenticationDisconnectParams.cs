/*
 * Carries a single session Guid. The empty constructor sets nothing, so SessionId reads as
 * Guid.Empty until a caller assigns it.
 */
using System;
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class MobileAuthenticationDisconnectParams
    {
        #region Fields & Properties

        private Guid _SessionId;
        public Guid SessionId
        {
            get { return _SessionId; }
            set { _SessionId = value; }
        }

        #endregion

        #region Constructors

        public MobileAuthenticationDisconnectParams()
        {
        }

        #endregion
    }
}
