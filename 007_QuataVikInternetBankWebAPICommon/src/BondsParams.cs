using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    /// <summary>
    /// DesiredAccess defaults to View, not to the enum's zero member.
    /// </summary>
    public class BondsParams
    {
        private BondAccessLevels _DesiredAccess;

        public BondsParams()
        {
            this.DesiredAccess = BondAccessLevels.View;
        }

        public BondAccessLevels DesiredAccess
        {
            get { return this._DesiredAccess; }
            set { this._DesiredAccess = value; }
        }
    }
}
