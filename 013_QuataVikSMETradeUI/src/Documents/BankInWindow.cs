/*
 * Defines the window for BankIn documents. It takes all of its behaviour from BankInOutWindow and
 * only fixes its size: it opens at 630 by 490 and cannot be resized below 600 by 250.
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
    ///     Приход в кассу
    /// </summary>
    [DocumentWindow(4)]
    public class BankInWindow : BankInOutWindow<BankIn>
    {
        #region constructors

        public BankInWindow()
        {
        }

        /// <summary>
        /// Passes the BankIn document to the base window, which shows it.
        /// </summary>
        public BankInWindow(BankIn doc) : base(doc)
        {
        }

        #endregion

        #region Overriden properties

        protected override double WidthValue => 630;

        protected override double HeightValue => 490;

        protected override double MinWidthValue => 600;

        protected override double MinHeightValue => 250;

        #endregion
    }
}
