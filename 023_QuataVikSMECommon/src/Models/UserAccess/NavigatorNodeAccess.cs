/*
 * Holds view and operation flags for one navigator node, addressed by subsystem id and node access
 * id. It combines the key of NavigatorNodeKey with the flags of NavigatorNodePermission in one
 * class.
 */
namespace QuataVik.SME.Common.Models.UserAccess;

public class NavigatorNodeAccess
{
    public NavigatorNodeAccess() { }

    public NavigatorNodeAccess(short subsystemId, short nodeAccessId, bool allowView, bool allowOperation)
    {
        SubsystemId = subsystemId;
        
        NodeAccessId = nodeAccessId;
        
        AllowView = allowView;
        
        AllowOperation = allowOperation;
    }

    public short SubsystemId { get; set; }

    public short NodeAccessId { get; set; }

    public bool AllowView { get; set; }

    public bool AllowOperation { get; set; }
}
