/*
 * Persistent point of sale main module; each constructor call overwrites the static Instance with
 * the new object.
 */
using DevExpress.Xpf.Core.MvvmSample;

namespace QuataVik.SME.Trade.UI.MetroNavigation.ViewModel
{
    public class PointOfSaleModel : MainModule
    {
        public static PointOfSaleModel Instance { get; set; }

        public PointOfSaleModel() : base()
        {
            IsPersistentModule = true;
            Instance = this;
        }
    }
}
