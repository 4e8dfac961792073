/*
 * Defines the window for BankOut documents on top of BankInOutWindow. It overrides no size values,
 * so it keeps whatever sizes the base window sets.
 */
#region

using QuataVik.SME.Client;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.UI.Documents;

using QuataVik.SME.Trade.Common.Models.Documents;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Docking.VisualElements;

#endregion

namespace QuataVik.SME.Trade.UI.Documents
{
    /// <summary>
    ///     Расход из кассы
    /// </summary>
    [DocumentWindow(5)]
    public class BankOutWindow : BankInOutWindow<BankOut>
    {
        #region constructors

        public BankOutWindow()
        {
        }

        /// <summary>
        /// Passes the document to the base window.
        /// </summary>
        public BankOutWindow(BankOut doc) : base(doc)
        {
        }

        #endregion
    }
}
