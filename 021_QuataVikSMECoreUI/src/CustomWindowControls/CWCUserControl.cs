/*
 * Subclasses the WPF UserControl without adding any behaviour.
 */
using System.Windows.Controls;

namespace QuataVik.SME.Core.UI.CustomWindowControls
{
	public class CWCUserControl : UserControl
	{
		public CWCUserControl()
		{

		}
	}
}
