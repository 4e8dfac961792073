/*
 * A DevExpress button that sends exceptions thrown during click handling to Settings.ErrorHandler,
 * so they do not escape the click.
 */
using DevExpress.Xpf.Core;

namespace QuataVik.SME.Core.UI.CustomWindowControls
{
    public class CWCSimpleButton : SimpleButton
    {
        protected override void OnClick()
        {
            try
            {
                base.OnClick();
            }
            catch (Exception e)
            {
                Settings.ErrorHandler(e);
            }
        }
    }
}
