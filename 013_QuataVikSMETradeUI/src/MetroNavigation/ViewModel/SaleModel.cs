/*
 * Persistent sale main module; each constructor call overwrites the static Instance with the new
 * object.
 */
using DevExpress.Xpf.Core.MvvmSample;

namespace QuataVik.SME.Trade.UI.MetroNavigation.ViewModel
{
    public class SaleModel : MainModule
    {
        public static SaleModel Instance { get; set; }

        public SaleModel() : base()
        {
            IsPersistentModule = true;
            Instance = this;
        }
    }
}
