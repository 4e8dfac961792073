/*
 * Code-behind that only loads the view's XAML and applies the shared font settings.
 */
using System.Windows.Controls;
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Trade.UI.MetroNavigation
{
	/// <summary>
	/// Interaction logic for NavigatorView.xaml
	/// </summary>
	public partial class NavigatorView
	{
		public NavigatorView()
		{
			InitializeComponent();
			ASFontHelper.SetFontSettings(this);
		}
	}
}
