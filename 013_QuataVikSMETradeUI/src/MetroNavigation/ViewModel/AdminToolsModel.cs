/*
 * Persistent admin tools module, derived from Module, whose constructor stores the latest created
 * instance in Instance.
 */
using DevExpress.Xpf.Core.MvvmSample;

namespace QuataVik.SME.Trade.UI.MetroNavigation.ViewModel
{
    public class AdminToolsModel : Module
    {
        public static AdminToolsModel Instance { get; set; }

        public AdminToolsModel() : base()
        {
            IsPersistentModule = true;
            Instance = this;
        }
    }
}
