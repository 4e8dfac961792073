/*
 * Pairs a subsystem id with an IsPartly flag.
 */
namespace QuataVik.SME.Common.Models.UserAccess;

public class SubsystemAccess 
{
    public short SubsystemId { get; set; }

    public bool IsPartly { get; set; }
}
