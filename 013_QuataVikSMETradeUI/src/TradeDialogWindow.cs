/*
 * A dialog window that passes null to the DialogWindow base and can create partner-contract
 * control groups bound to itself.
 */
namespace QuataVik.SME.Trade.UI
{
    using QuataVik.SME.Core.UI;
    using QuataVik.SME.Trade.UI.Helpers;
    using System.Windows;

    public class TradeDialogWindow : DialogWindow
    {
        public TradeDialogWindow() : base(null)
        {
        }

        public PartnerContractGroupControls AddPartnerContractGroupControls()
        {
            return new PartnerContractGroupControls(this);
        }
    }
}
