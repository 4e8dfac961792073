/*
 * Direction of an Arca order transaction, either from the attached card to the terminal or the
 * reverse. 0 means not set.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum ArcaOrderTransactionType : byte
    {
        NotSet = 0,
        AttachedCardToTerminal = 1,
        TerminalToAttachedCard = 2
    }
}
