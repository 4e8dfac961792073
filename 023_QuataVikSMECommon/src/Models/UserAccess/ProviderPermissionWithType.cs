/*
 * Adds a short ProviderType to ProviderPermission, passing the two flags through to the base
 * constructor.
 */
namespace QuataVik.SME.Common.Models.UserAccess;

public class ProviderPermissionWithType : ProviderPermission
{
    public ProviderPermissionWithType() { }

    public ProviderPermissionWithType(short providerType, bool allowView, bool allowOperation)
        : base(allowView, allowOperation)
    {
        ProviderType = providerType;
    }

    public short ProviderType { get; set; }
}
