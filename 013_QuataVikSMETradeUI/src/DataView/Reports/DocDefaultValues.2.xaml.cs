/*
 * Keeps the ECR receipt-printing options of the dialog consistent: ticking credit-as-partial
 * clears credit-as-cash, and the separate prepayment option can be edited only in the
 * discount-and-prepayment bonus mode.
 */
using DevExpress.Xpf.Editors;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.DataView.Reports
{
    public partial class DocDefaultValues : DialogWindow
    {
        private void ECRCheckPrintCreditAsPartial_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if ((bool)e.NewValue && _ecrCheckPrintCreditAsCash != null)
            {
                _ecrCheckPrintCreditAsCash.IsChecked = false;
            }
        }

        private void ECRCheckPrintBonusAsCash_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_ecrCheckPrintBonusAsCash.Code == PrintBonusTypesSE.DiscountAndPrePayment.Value)
            {
                _printPrepaymentCheckSeparately.IsReadOnly = false;
            }
            else
            {
                // Any other bonus mode forces separate prepayment printing on and locks it.
                _printPrepaymentCheckSeparately.IsChecked = true;
                _printPrepaymentCheckSeparately.IsReadOnly = true;
            }
        }
    }
}
