/*
 * Shows the discount info layout defined in XAML; the constructor only builds the elements and
 * then applies the shared font settings to them.
 */
using QuataVik.SME.Core.UI.Helpers;
using System.Windows.Controls;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
    /// <summary>
    /// Interaction logic for SamplePOSSaleDiscountInfoUserControl.xaml
    /// </summary>
    public partial class SamplePOSSaleDiscountInfoUserControl : UserControl
    {
        public SamplePOSSaleDiscountInfoUserControl()
        {
            InitializeComponent();

            ASFontHelper.SetFontSettings(this);
        }
    }
}
