/*
 * Subclasses the DevExpress GridControl without adding any behaviour.
 */
using DevExpress.Xpf.Grid;

namespace QuataVik.SME.Core.UI.CustomWindowControls
{
	public class CWCGridControl : GridControl
	{
		public CWCGridControl()
		{

		}
	}
}
