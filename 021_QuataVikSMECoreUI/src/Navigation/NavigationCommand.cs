/*
 * Plain data holder for a navigation command number, tag, subsystem number and command type.
 */
namespace QuataVik.SME.Core.UI.Navigation;

public class NavigationCommand
{
    public short Command { get; set; }
    public string CommandTag { get; set; } = "";
    public short Subsystem { get; set; }

    public Common.MetaData.AWPCommandType CommandType { get; set; }
}
