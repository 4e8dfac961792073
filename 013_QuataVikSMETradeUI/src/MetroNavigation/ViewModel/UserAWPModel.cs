/*
 * Persistent UserAWP main module; each constructor call overwrites the static Instance with the
 * new object.
 */
using DevExpress.Xpf.Core.MvvmSample;

namespace QuataVik.SME.Trade.UI.MetroNavigation.ViewModel
{
    public class UserAWPModel : MainModule
    {
        public static UserAWPModel Instance { get; set; }

        public UserAWPModel() : base()
        {
            IsPersistentModule = true;
            Instance = this;
        }
    }
}
