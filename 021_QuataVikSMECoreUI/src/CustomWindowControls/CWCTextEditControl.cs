/*
 * A DevExpress text editor that sends exceptions raised while it loses focus to
 * Settings.ErrorHandler.
 */
using System.Windows;
using DevExpress.Xpf.Editors;

namespace QuataVik.SME.Core.UI.CustomWindowControls
{
	public class CWCTextEditControl : TextEdit
	{
		protected override void OnLostFocus(RoutedEventArgs e)
		{
			try
			{
				base.OnLostFocus(e);
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
		}
	}
}
