/*
 * Adds a short POType to POPermission; its parameterless constructor chains to the base one, so
 * all four flags start false.
 */
namespace QuataVik.SME.Common.Models.UserAccess;

public class POPermissionWithType : POPermission
{
    public POPermissionWithType() { }

    public POPermissionWithType(short poType, bool allowAdd, bool allowEdit, bool allowView, bool allowDelete)
        : base(allowAdd, allowEdit, allowView, allowDelete)
    {
        POType = poType;
    }

    public short POType { get; set; }
}
