/*
 * Value-type key made of a subsystem id and a node access id. Because it is a struct, assignment
 * copies it and the default Equals compares its field values.
 */
namespace QuataVik.SME.Common.Models.UserAccess;

public struct NavigatorNodeKey
{
    public NavigatorNodeKey() {}

    public NavigatorNodeKey(short subsystemId, short nodeAccessId)
    {
        SubsystemId = subsystemId;

        NodeAccessId = nodeAccessId;
    }

    public short SubsystemId { get; set; }

    public short NodeAccessId { get; set; }
}
