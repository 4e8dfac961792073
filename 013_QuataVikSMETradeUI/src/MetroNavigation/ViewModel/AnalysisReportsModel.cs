/*
 * Persistent analysis reports main module; each constructor call overwrites the static Instance
 * with the new object.
 */
using DevExpress.Xpf.Core.MvvmSample;

namespace QuataVik.SME.Trade.UI.MetroNavigation.ViewModel
{
    public class AnalysisReportsModel : MainModule
    {
        public static AnalysisReportsModel Instance { get; set; }

        public AnalysisReportsModel() : base()
        {
            IsPersistentModule = true;
            Instance = this;
        }
    }
}
