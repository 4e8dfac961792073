/*
 * View and operation flags for a provider, false by default, set either through the constructor or
 * directly.
 */
namespace QuataVik.SME.Common.Models.UserAccess;

public class ProviderPermission
{
    public ProviderPermission() { }

    public ProviderPermission(bool allowView, bool allowOperation)
    {
        AllowView = allowView;

        AllowOperation = allowOperation;
    }

    public bool AllowView { get; set; }

    public bool AllowOperation { get; set; }
}
