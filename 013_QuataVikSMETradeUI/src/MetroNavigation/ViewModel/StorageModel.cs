/*
 * Persistent storage main module; each constructor call overwrites the static Instance with the
 * new object.
 */
using DevExpress.Xpf.Core.MvvmSample;

namespace QuataVik.SME.Trade.UI.MetroNavigation.ViewModel
{
    public class StorageModel : MainModule
    {
        public static StorageModel Instance { get; set; }

        public StorageModel() : base()
        {
            IsPersistentModule = true;
            Instance = this;
        }
    }
}
