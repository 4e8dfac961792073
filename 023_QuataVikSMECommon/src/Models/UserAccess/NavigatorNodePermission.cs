/*
 * Pairs view and operation flags for a navigator node, without the node's key; both flags default
 * to false.
 */
namespace QuataVik.SME.Common.Models.UserAccess;

public class NavigatorNodePermission
{
    public NavigatorNodePermission() { }

    public NavigatorNodePermission(bool allowView, bool allowOperation)
    {
        AllowView = allowView;

        AllowOperation = allowOperation;
    }

    public bool AllowView { get; set; }

    public bool AllowOperation { get; set; }
}
