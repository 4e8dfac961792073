/*
 * Font loading policy stored as a short, numbered from 1, so zero is not a named member.
 */
namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
    public enum FontLoadingMode : short
    {
        LoadOnce = 1,
        LoadAlways = 2,
        LoadNever = 3
    }
}
