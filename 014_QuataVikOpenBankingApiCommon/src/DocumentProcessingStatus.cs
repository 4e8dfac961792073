/*
 * Document processing outcome; Started is zero, so it is the default value.
 */
namespace QuataVik.OpenBanking.Api.Common
{
    public enum DocumentProcessingStatus
    {
        Started,
        Succeeded,
        Failed,
        Unknown
    }
}
