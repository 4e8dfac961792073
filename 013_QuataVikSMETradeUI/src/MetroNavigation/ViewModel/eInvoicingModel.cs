/*
 * Persistent eInvoicing main module; each constructor call overwrites the static Instance with the
 * new object.
 */
using DevExpress.Xpf.Core.MvvmSample;

namespace QuataVik.SME.Trade.UI.MetroNavigation.ViewModel
{
    public class eInvoicingModel : MainModule
    {
        public static eInvoicingModel Instance { get; set; }

        public eInvoicingModel() : base()
        {
            IsPersistentModule = true;
            Instance = this;
        }
    }
}
