/*
 * What to do with an attachment. The default value 0 means leave it unchanged.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum AttachmentAction : byte
    {
        IgnoreModification = 0,
        AddOrUpdate = 1,
        Remove = 2
    }
}
