/*
 * Byte codes 1 to 5 for the operation an Arca order is based on. NotSet is 0.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum ArcaOrderBaseOperationType : byte
    {
        NotSet = 0,
        Attach = 1,
        AttachedCardPayment = 2,
        DeactivateAttachedCard = 3,
        AttachBySystem = 4,
        TransferToAttachedCard = 5
    }
}
