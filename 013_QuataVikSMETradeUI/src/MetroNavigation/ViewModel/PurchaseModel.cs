/*
 * Persistent purchase main module; each constructor call overwrites the static Instance with the
 * new object.
 */
using DevExpress.Xpf.Core.MvvmSample;

namespace QuataVik.SME.Trade.UI.MetroNavigation.ViewModel
{
    public class PurchaseModel : MainModule
    {
        public static PurchaseModel Instance { get; set; }

        public PurchaseModel() : base()
        {
            IsPersistentModule = true;
            Instance = this;
        }
    }
}
