/*
 * Persistent cash and bank main module; each constructor call overwrites the static Instance with
 * the new object.
 */
using DevExpress.Xpf.Core.MvvmSample;

namespace QuataVik.SME.Trade.UI.MetroNavigation.ViewModel
{
    public class CashBankModel : MainModule
    {
        public static CashBankModel Instance { get; set; }

        public CashBankModel() : base()
        {
            IsPersistentModule = true;
            Instance = this;
        }
    }
}
